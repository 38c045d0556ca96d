/*
 * Contract for finding the navigation items a user may open, with localized titles and full URLs.
 */
using System.Globalization;
using System.Security.Claims;
using mellevan.web.shared.navigation.models;
using mellevan.web.shared.repository.Models;

namespace mellevan.web.shared.navigation.services.interfaces;

/// <summary>
/// Builds navigation items from the navigation table.
/// </summary>
public interface INavigationService
{
    /// <summary>
    /// The three include and apply flags choose which items are considered and whether hidden items
    /// are removed; useNewWebsiteUrlForAll chooses the base URL. The search runs on the localized
    /// title, not on the resource name.
    /// </summary>
    Task<IEnumerable<NavigationItemModel>> GetNavigationItemsBySearchQueryAsync(
        CultureInfo cultureInfo,
        UserPermissionConfig userPermissionConfig,
        string searchQuery,
        string oldWebsiteUrl,
        string newWebsiteUrl,
        ClaimsIdentity claimsIdentity,
        bool useNewWebsiteUrlForAll,
        bool includeUserItems,
        bool includeConfigurationItems,
        bool applyUserPermissionConfig);
}
