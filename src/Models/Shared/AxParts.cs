/*
 * Describes one AxPart as an id and a name in a serialized contract.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.models.AxParts;

[DataContract]
public class AxPartModel
{
    [DataMember(Order = 1)] public Guid AxPartId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}
