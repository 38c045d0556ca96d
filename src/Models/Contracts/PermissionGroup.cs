/*
 * Defines permission group contracts. A group is an id, a name and a list of role names, returned
 * either directly by a get or nested in a response that also reports success.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.contracts.models.PermissionGroup;

/// <summary>
/// A permission group with the roles (permission names) it grants.
/// </summary>
[DataContract]
public class PermissionGroupAndRolesModel
{
    [DataMember(Order = 1)] public Guid PermissionGroupId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
    [DataMember(Order = 3)] public List<string> Roles { get; set; } = new List<string>();
}

[DataContract]
public class PermissionGroupGetResponseModel
{
    /// <summary>
    /// These members share names, types and orders with PermissionGroupAndRolesModel, so the two
    /// types carry identical data but are not interchangeable.
    /// </summary>
    [DataMember(Order = 1)] public Guid PermissionGroupId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
    [DataMember(Order = 3)] public List<string> Roles { get; set; } = new List<string>();
}

[DataContract]
public class PermissionGroupResponseModel
{
    [DataMember(Order = 1)] public bool Success { get; set; }
    /// <summary>
    /// This is null in a newly built response until a group is assigned.
    /// </summary>
    [DataMember(Order = 2)] public PermissionGroupAndRolesModel GroupAndRoles { get; set; }
}
