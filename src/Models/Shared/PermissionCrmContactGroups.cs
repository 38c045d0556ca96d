/*
 * Defines a permission CRM contact group as an id and a name, and a response that lists all such
 * groups.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.models.PermissionCrmContactGroups;

[DataContract]
public class PermissionCrmContactGroupModel
{
    [DataMember(Order = 1)] public Guid PermissionCrmContactGroupId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}

[DataContract]
public class GetAllPermissionCrmContactGroupsResponseModel
{
    /// <summary>
    /// A newly built response starts with an empty list rather than null.
    /// </summary>
    [DataMember(Order = 1)] public IList<PermissionCrmContactGroupModel> PermissionCrmContactGroups { get; set; } = new List<PermissionCrmContactGroupModel>();
}
