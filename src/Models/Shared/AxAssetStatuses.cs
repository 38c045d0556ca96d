/*
 * Describes one AxAsset status as an id and a name in a serialized contract.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.models.AxAssets.AxAssetStatuses;

[DataContract]
public class AxAssetStatusModel
{
    [DataMember(Order = 1)] public Guid AxAssetStatusId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}
