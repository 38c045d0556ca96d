/*
 * Serializable web report record whose two flags, Enabled and UseForJobCompletion, mirror the
 * WebReport entity and are independent of each other.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.models.WebReport;

[DataContract]
public class WebReportModel
{
    [DataMember(Order = 1)] public Guid WebReportId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
    [DataMember(Order = 3)] public bool Enabled { get; set; }
    [DataMember(Order = 4)] public bool UseForJobCompletion { get; set; }
}
