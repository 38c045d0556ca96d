/*
 * Response contract carrying the job note type model list as its only member.
 */
using System.Runtime.Serialization;
using mellevan.web.shared.models.Jobs;

namespace mellevan.web.shared.contracts.models.JobNoteTypes;

[DataContract]
public class JobNoteTypeResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<JobNoteTypeModel> JobNoteTypes { get; set; }
}
