/*
 * Defines a permission job group as an id and a name, and a response listing all such groups.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.models.PermissionJobGroups;

[DataContract]
public class PermissionJobGroupModel
{
    [DataMember(Order = 1)] public Guid PermissionJobGroupId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}

[DataContract]
public class GetAllPermissionJobGroupsResponseModel
{
    /// <summary>
    /// A newly built response holds an empty list, not null.
    /// </summary>
    [DataMember(Order = 1)] public IList<PermissionJobGroupModel> PermissionJobGroups { get; set; } = new List<PermissionJobGroupModel>();
}
