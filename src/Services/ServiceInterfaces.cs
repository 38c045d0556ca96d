using System.Globalization;
using mellevan.web.shared.repository.Models;

namespace mellevan.web.shared.services.interfaces
{
    /// <summary>
    /// The signed-in user of the current request.
    /// </summary>
    public interface ICurrentUserService
    {
        /// <summary>
        /// True when the signed-in user's permission group grants the permission; false for an
        /// anonymous request.
        /// </summary>
        Task<bool> CurrentUserHasPermission(string permission);

        /// <summary>
        /// The signed-in user's culture name, or the default culture.
        /// </summary>
        string GetCurrentUserCulture();
    }

    /// <summary>
    /// Language resources in the current user's culture.
    /// </summary>
    public interface IUserLanguageService
    {
        /// <summary>
        /// The text of the named resource in the current user's culture; null when there is none.
        /// </summary>
        Task<string> GetResourceByNameAsync(string name);
    }

    /// <summary>
    /// Language packs: every language resource of one culture.
    /// </summary>
    public interface ILanguageService
    {
        /// <summary>
        /// The resources of the culture given, or of the web user's own culture when none is given.
        /// </summary>
        Task<IEnumerable<LanguageResource>> LoadLanguageResourcesByWebUserIdCultureInfoAsync(Guid webUserId, CultureInfo? cultureInfo);
    }
}

namespace mellevan.web.shared.services.Interfaces
{
    using core.security.claims;

    /// <summary>
    /// The claims a web user is given at sign-in.
    /// </summary>
    public interface IUserClaimsService
    {
        /// <summary>
        /// The roles of the permission group assigned to the web user.
        /// </summary>
        Task<IEnumerable<UserPermissionModel>> GetUserPermissionsAsync(Guid webUserId);
    }
}
