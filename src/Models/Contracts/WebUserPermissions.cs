/*
 * Defines contracts for listing all web user permissions, fetching one by web user id, and editing
 * a web user with a name and an optional permission group. The edit response reports success and
 * carries a list of error messages.
 */
using System.Runtime.Serialization;
using mellevan.web.shared.models.WebUserPermissions;

namespace mellevan.web.shared.contracts.models.WebUserPermissions;

[DataContract]
public class GetAllWebUserPermissionResponseModel
{
    /// <summary>
    /// This has no initializer, so a newly built response holds null here until a list is assigned.
    /// </summary>
    [DataMember(Order = 1)] public IList<WebUserPermissionModel> WebUserPermissions { get; set; }
}

[DataContract]
public class GetByWebUserPermissionRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
}

[DataContract]
public class GetByWebUserPermissionResponseModel
{
    [DataMember(Order = 1)] public WebUserPermissionModel WebUserPermission { get; set; }
}

[DataContract]
public class EditWebUserPermissionRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public string name { get; set; }
    /// <summary>
    /// This is nullable, so an edit can leave the permission group unset.
    /// </summary>
    [DataMember(Order = 3)] public Guid? PermissionGroupId { get; set; }
    [DataMember(Order = 4)] public List<string> errors { get; set; } = new List<string>();
}

[DataContract]
public class EditWebUserPermissionResponseModel
{
    // Required, so that false crosses the wire although the default here is true.
    [DataMember(Order = 1, IsRequired = true)] public bool Success { get; set; } = true;
    /// <summary>
    /// This starts empty, so a newly built response has an error list to add to even when no errors
    /// occur.
    /// </summary>
    [DataMember(Order = 2)] public List<string> Errors { get; set; } = new List<string>();
}
