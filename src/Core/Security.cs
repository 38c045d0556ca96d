using System.Security.Claims;
using core.security.claims;

namespace core.extensions.Security;

/// <summary>
/// Reads the signed-in web user from a claims principal and adds permissions to an identity.
/// </summary>
public static class SecurityExtensions
{
    /// <summary>
    /// Culture used when the principal carries none.
    /// </summary>
    public const string DefaultCulture = "en-GB";

    public static Guid? GetUserId(this ClaimsPrincipal principal)
    {
        return Guid.TryParse(principal?.FindFirst(ClaimTypeNames.WebUserId)?.Value, out var webUserId) ? webUserId : null;
    }

    public static string GetCulture(this ClaimsPrincipal principal)
    {
        return principal?.FindFirst(ClaimTypeNames.Culture)?.Value ?? DefaultCulture;
    }

    public static bool HasPermission(this ClaimsIdentity identity, string permission)
    {
        return identity.HasClaim(ClaimTypeNames.Permission, permission);
    }

    public static void AddPermissions(this ClaimsIdentity identity, IEnumerable<UserPermissionModel> permissions)
    {
        foreach (var permission in permissions.Where(p => !identity.HasPermission(p.Name)))
        {
            identity.AddClaim(new Claim(ClaimTypeNames.Permission, permission.Name));
        }
    }
}
