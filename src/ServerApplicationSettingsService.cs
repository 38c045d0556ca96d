/*
 * Exposes the server's configured application settings through the service contract. The settings
 * come from the options system, are mapped through AutoMapper into a settings model and are
 * returned in a response. No repository is involved.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.Settings;

namespace mellevan.web.shared.contracts.Services;

public class ServerApplicationSettingsService : ServiceBase, IServerApplicationSettingsServiceContract
{
    private readonly IOptions<ServerApplicationSettingsModel> _serverApplicationSettingsModel;
    private readonly ILogger<ServerApplicationSettingsService> _logger;

    public ServerApplicationSettingsService(IOptions<ServerApplicationSettingsModel> serverApplicationSettings, IMapper mapper, ILogger<ServerApplicationSettingsService> logger) : base(mapper)
    {
        _serverApplicationSettingsModel = serverApplicationSettings;
        _logger = logger;
    }

    /// <summary>
    /// The request parameter is not read, so the result depends only on the bound options.
    /// </summary>
    public async Task<models.Settings.ServerApplicationSettingsResponseModel> GetAsync(models.Settings.ServerApplicationSettingsRequestModel serverApplicationSettingsRequestModel)
    {
        // Value is read on each call, so the mapped model reflects whatever the options instance
        // holds at that moment.
        var settings = _mapper.Map<models.Settings.ServerApplicationSettingsModel>(_serverApplicationSettingsModel.Value);

        return new models.Settings.ServerApplicationSettingsResponseModel
        {
            ServerApplicationSettings = settings
        };
    }
}
