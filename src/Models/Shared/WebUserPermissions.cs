/*
 * Serializable permission record for a web user, naming the user's permission group when one is
 * set.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.models.WebUserPermissions;

[DataContract]
public class WebUserPermissionModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
    [DataMember(Order = 3)] public Guid? PermissionGroupId { get; set; }
}
