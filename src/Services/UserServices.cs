/*
 * Answers permission and language questions for the signed-in user of a request.
 * CurrentUserService reads the web user id and culture from the request's claims. It asks
 * UserClaimsService for the role names that link the user's permission record to its group's
 * roles, and keeps them for later checks. UserLanguageService uses the claimed culture to fetch
 * one resource text by name.
 */
using core.extensions.Security;
using core.security.claims;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using mellevan.web.shared.repository;
using mellevan.web.shared.services.interfaces;
using mellevan.web.shared.services.Interfaces;

namespace mellevan.web.shared.services;

/// <summary>
/// Reads a web user's permissions: the roles of the permission group in the user's permission
/// record.
/// </summary>
public class UserClaimsService : IUserClaimsService
{
    private readonly AppDbContext _context;

    public UserClaimsService(AppDbContext context)
    {
        _context = context;
    }

    public async Task<IEnumerable<UserPermissionModel>> GetUserPermissionsAsync(Guid webUserId)
    {
        // An inner join, so a user with no permission record, or a group with no roles, yields an
        // empty list; a role listed twice comes back twice.
        return await (
            from webUserPermission in _context.WebUserPermissions
            join role in _context.PermissionGroupRoles on webUserPermission.PermissionGroupId equals role.PermissionGroupId
            where webUserPermission.WebUserId == webUserId
            select new UserPermissionModel { Name = role.Role }).ToListAsync();
    }
}

/// <summary>
/// The signed-in user of the current HTTP request.
/// </summary>
public class CurrentUserService : ICurrentUserService
{
    private readonly IHttpContextAccessor _httpContextAccessor;
    private readonly IUserClaimsService _userClaimsService;

    /// <summary>
    /// The signed-in user's permissions, read once per request (this service is scoped).
    /// </summary>
    private IEnumerable<UserPermissionModel> _permissions;

    public CurrentUserService(IHttpContextAccessor httpContextAccessor, IUserClaimsService userClaimsService)
    {
        _httpContextAccessor = httpContextAccessor;
        _userClaimsService = userClaimsService;
    }

    public async Task<bool> CurrentUserHasPermission(string permission)
    {
        // A request with no HTTP context and one without an id claim are both treated as
        // anonymous, and return false without querying.
        var webUserId = _httpContextAccessor.HttpContext?.User.GetUserId();
        if (!webUserId.HasValue)
        {
            return false;
        }

        // The roles are loaded once per service instance and reused for every later permission
        // name. An empty result is not null, so it is not queried again.
        _permissions ??= await _userClaimsService.GetUserPermissionsAsync(webUserId.Value);
        // Plain string equality, so the name must match the role text exactly, including case.
        return _permissions.Any(userPermission => userPermission.Name == permission);
    }

    public string GetCurrentUserCulture()
    {
        return _httpContextAccessor.HttpContext?.User.GetCulture() ?? SecurityExtensions.DefaultCulture;
    }
}

/// <summary>
/// Finds language resources in the current user's culture.
/// </summary>
public class UserLanguageService : IUserLanguageService
{
    private readonly AppDbContext _context;
    private readonly ICurrentUserService _currentUserService;

    public UserLanguageService(AppDbContext context, ICurrentUserService currentUserService)
    {
        _context = context;
        _currentUserService = currentUserService;
    }

    public async Task<string> GetResourceByNameAsync(string name)
    {
        var culture = _currentUserService.GetCurrentUserCulture();
        // Returns null when the name has no text in this culture; no other culture is tried.
        return await _context.LanguageResources
            .Where(resource => resource.Name == name && resource.Culture == culture)
            .Select(resource => resource.Text)
            .FirstOrDefaultAsync();
    }
}
