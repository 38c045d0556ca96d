/*
 * Response contract wrapping the asset status models as its only member.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.contracts.models.AxAssetStatuses;

[DataContract]
public class AxAssetStatusResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<shared.models.AxAssets.AxAssetStatuses.AxAssetStatusModel> AxAssetStatuses { get; set; }
}
