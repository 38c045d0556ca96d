/*
 * Describes one media item as an id and a name in a serialized contract.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.models.Media;

[DataContract]
public class MediaModel
{
    [DataMember(Order = 1)] public Guid MediaId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}
