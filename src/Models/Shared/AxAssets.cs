/*
 * Describes one AxAsset by id and name, with customer and site ids that may be left null.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.models.AxAssets;

[DataContract]
public class AxAssetModel
{
    [DataMember(Order = 1)] public Guid AxAssetId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
    [DataMember(Order = 3)] public Guid? CustomerId { get; set; }
    [DataMember(Order = 4)] public Guid? SiteId { get; set; }
}
