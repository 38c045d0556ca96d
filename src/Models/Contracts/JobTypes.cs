/*
 * Contracts for job types: the request names a web user, and the response carries the job type
 * model list.
 */
using System.Runtime.Serialization;
using mellevan.web.shared.models.Jobs;

namespace mellevan.web.shared.contracts.models.JobTypes;

[DataContract]
public class JobTypeRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
}

[DataContract]
public class JobTypeResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<JobTypeModel> JobTypes { get; set; }
}
