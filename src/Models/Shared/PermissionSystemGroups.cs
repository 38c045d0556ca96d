/*
 * Defines a permission system group as an id and a name, and a response listing all such groups.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.models.PermissionSystemGroups;

[DataContract]
public class PermissionSystemGroupModel
{
    [DataMember(Order = 1)] public Guid PermissionSystemGroupId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}

[DataContract]
public class GetAllPermissionSystemGroupsResponseModel
{
    /// <summary>
    /// A newly built response starts with an empty list instead of null.
    /// </summary>
    [DataMember(Order = 1)] public IList<PermissionSystemGroupModel> PermissionSystemGroups { get; set; } = new List<PermissionSystemGroupModel>();
}
