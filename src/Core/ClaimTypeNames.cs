namespace core.security.claims;

/// <summary>
/// Claim types that the sign-in handler writes and the security extensions read.
/// </summary>
public static class ClaimTypeNames
{
    public const string WebUserId = "webuserid";
    public const string Culture = "culture";
    public const string Permission = "permission";
}

/// <summary>
/// One permission (role name) that a web user holds.
/// </summary>
public class UserPermissionModel
{
    public string Name { get; set; }
}
