/*
 * Builds the navigation menu for the signed-in user from a search query. The user id and culture
 * come from the claims principal of the current HTTP request. The user's permissions are loaded
 * and added to that principal's identity, and the permission config for this application instance
 * is fetched. All of these, together with the configured old and new website URLs, feed the
 * navigation service, whose items are mapped to NavigationModel.
 */
using System.Globalization;
using AutoMapper;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using mellevan.web.shared.contracts.models.Navigation;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.Settings;
using mellevan.web.shared.navigation.services.interfaces;
using mellevan.web.shared.repository.Repositories.Interfaces;
using mellevan.web.shared.services.Interfaces;
using core.extensions.Security;
using core.security.claims;

namespace mellevan.web.shared.contracts.Services
{
    public class NavigationService : ServiceBase, INavigationServiceContract
    {
        /// <summary>
        /// Supplies InstanceName, which selects the permission config, and the two website URLs
        /// passed to the navigation lookup.
        /// </summary>
        private readonly IOptions<ServerApplicationSettingsModel> _serverApplicationSettings;

        private readonly INavigationService _navigationService;
        private readonly IPermissionRepository _permissionRepository;
        private readonly IUserClaimsService _userClaimsService;
        private readonly IHttpContextAccessor _httpContextAccessor;

        private readonly ILogger<NavigationService> _logger;

        public NavigationService(IOptions<ServerApplicationSettingsModel> serverApplicationSettingsModel, INavigationService navigationService, IUserClaimsService userClaimsService, IPermissionRepository permissionRepository, IHttpContextAccessor httpContextAccessor, IMapper mapper, ILogger<NavigationService> logger)
            : base(mapper)
        {
            _serverApplicationSettings = serverApplicationSettingsModel;

            _navigationService = navigationService;
            _userClaimsService = userClaimsService;
            _permissionRepository = permissionRepository;
            _httpContextAccessor = httpContextAccessor;

            _logger = logger;
        }

        public async Task<NavigationResponseModel> GetNavigationBySearchQueryAsync(NavigationRequestModel navigationRequestModel)
        {
            // The user is read from the ambient request rather than from the request model, so
            // this method depends on an active HTTP context.
            var currentUser = _httpContextAccessor.HttpContext.User;

            var navigationResponseModel = new NavigationResponseModel();

            var webUserId = currentUser.GetUserId();
            var cultureName = currentUser.GetCulture();

            // The culture is built before the user id check. An unrecognised culture name
            // therefore throws even when the method would otherwise return an empty response.
            var cultureInfo = new CultureInfo(cultureName);
            // Without a user id, the empty response is returned with NavigationItems unset, and no
            // permission or navigation lookups run.
            if (!webUserId.HasValue)
            {
                return navigationResponseModel;
            }

            var claimsIdentity = currentUser.Identity as System.Security.Claims.ClaimsIdentity;
            var userPermissionModels = await _userClaimsService.GetUserPermissionsAsync(webUserId.Value);
            // Permissions are added to the identity before the navigation lookup. That lookup
            // receives the same claimsIdentity, so it sees the added permissions.
            claimsIdentity.AddPermissions(userPermissionModels);

            var userPermissionConfig = await _permissionRepository.GetUserPermissionConfig(webUserId.Value, _serverApplicationSettings.Value.InstanceName);

            var navigationItemModels = await _navigationService.GetNavigationItemsBySearchQueryAsync(cultureInfo, userPermissionConfig, navigationRequestModel.SearchQuery, _serverApplicationSettings.Value.OldWebsiteUrl, _serverApplicationSettings.Value.NewWebsiteUrl, claimsIdentity, false, navigationRequestModel.GetUserNavigationItems, navigationRequestModel.GetConfigurationNavigationItems, true);
            var mappedNavigationItems = _mapper.Map<IEnumerable<NavigationModel>>(navigationItemModels);

            navigationResponseModel.NavigationItems = mappedNavigationItems;

            return navigationResponseModel;
        }
    }
}
