/*
 * Defines a permission asset group as an id and a name, and a response listing all such groups.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.models.PermissionAssetGroups;

[DataContract]
public class PermissionAssetGroupModel
{
    [DataMember(Order = 1)] public Guid PermissionAssetGroupId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}

[DataContract]
public class GetAllPermissionAssetGroupsResponseModel
{
    /// <summary>
    /// A newly built response holds an empty list rather than null.
    /// </summary>
    [DataMember(Order = 1)] public IList<PermissionAssetGroupModel> PermissionAssetGroups { get; set; } = new List<PermissionAssetGroupModel>();
}
