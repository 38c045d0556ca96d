using System.Globalization;
using System.Security.Claims;
using core.extensions.Security;
using Microsoft.EntityFrameworkCore;
using mellevan.web.shared.navigation.models;
using mellevan.web.shared.navigation.services.interfaces;
using mellevan.web.shared.repository;
using mellevan.web.shared.repository.Models;

namespace mellevan.web.shared.navigation.services;

/// <summary>
/// Builds navigation items from the navigation table, titled from the language resources.
/// </summary>
public class NavigationService : INavigationService
{
    private readonly AppDbContext _context;

    public NavigationService(AppDbContext context)
    {
        _context = context;
    }

    /// <summary>
    /// The items whose permission the identity holds and whose localized title contains the search
    /// query. useNewWebsiteUrlForAll builds every URL on the new website (else each item's own
    /// website); applyUserPermissionConfig leaves out the items that the user's config hides.
    /// </summary>
    public async Task<IEnumerable<NavigationItemModel>> GetNavigationItemsBySearchQueryAsync(
        CultureInfo cultureInfo,
        UserPermissionConfig userPermissionConfig,
        string searchQuery,
        string oldWebsiteUrl,
        string newWebsiteUrl,
        ClaimsIdentity claimsIdentity,
        bool useNewWebsiteUrlForAll,
        bool includeUserItems,
        bool includeConfigurationItems,
        bool applyUserPermissionConfig)
    {
        var items = await _context.NavigationItems
            .Where(item => includeUserItems || !item.IsUserItem)
            .Where(item => includeConfigurationItems || !item.IsConfigurationItem)
            .OrderBy(item => item.SortOrder)
            .ToListAsync();
        var titles = await _context.LanguageResources
            .Where(resource => resource.Culture == cultureInfo.Name)
            .ToDictionaryAsync(resource => resource.Name, resource => resource.Text);
        var hidden = applyUserPermissionConfig ? userPermissionConfig?.HiddenNavigationItemIds ?? string.Empty : string.Empty;

        return items
            .Where(item => string.IsNullOrEmpty(item.Permission) || claimsIdentity.HasPermission(item.Permission))
            .Where(item => !hidden.Contains(item.NavigationItemId.ToString(), StringComparison.OrdinalIgnoreCase))
            .Select(item => new NavigationItemModel
            {
                Title = titles.GetValueOrDefault(item.Title, item.Title),
                Url = (useNewWebsiteUrlForAll || item.OnNewWebsite ? newWebsiteUrl : oldWebsiteUrl).TrimEnd('/') + "/" + item.Path.TrimStart('/')
            })
            .Where(item => string.IsNullOrWhiteSpace(searchQuery) || item.Title.Contains(searchQuery, StringComparison.CurrentCultureIgnoreCase))
            .ToList();
    }
}
