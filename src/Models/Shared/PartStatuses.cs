/*
 * Describes one part status as an id and a name in a serialized contract.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.models.PartStatuses;

[DataContract]
public class PartStatusModel
{
    [DataMember(Order = 1)] public Guid PartStatusId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}
