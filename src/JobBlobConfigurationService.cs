/*
 * Fetches two per-user configurations, one for the scheduler template and one for the tooltip
 * template, each through its own unit of work keyed by web user identifier. The results are placed
 * into their response models directly, without AutoMapper. Each unit of work's result type must
 * therefore fit the matching response property. The two lookups are independent and can be called
 * in any order.
 */
using System;
using System.Threading.Tasks;

using AutoMapper;

using Microsoft.Extensions.Logging;

using mellevan.web.shared.contracts.models.JobBlobConfiguration;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.UnitOfWork.Interfaces;

namespace mellevan.web.shared.contracts.Services;
public class JobBlobConfigurationService : ServiceBase, IJobBlobConfigurationServiceContract
{
    private readonly ILogger<JobBlobConfigurationService> _logger;
    private readonly IGetSchedulerTemplateConfigurationUnitOfWork _getSchedulerTemplateConfigurationUnitOfWork;
    private readonly IGetTooltipTemplateConfigurationUnitOfWork _getTooltipTemplateConfigurationUnitOfWork;

    public JobBlobConfigurationService(IGetSchedulerTemplateConfigurationUnitOfWork getSchedulerTemplateConfigurationUnitOfWork, IGetTooltipTemplateConfigurationUnitOfWork getTooltipTemplateConfigurationUnitOfWork, IMapper mapper, ILogger<JobBlobConfigurationService> logger) : base(mapper)
    {
        _getSchedulerTemplateConfigurationUnitOfWork = getSchedulerTemplateConfigurationUnitOfWork;
        _getTooltipTemplateConfigurationUnitOfWork = getTooltipTemplateConfigurationUnitOfWork;
        _logger = logger;
    }
    /// <summary>
    /// Only the web user identifier is read from the request; the scheduler unit of work determines
    /// what comes back.
    /// </summary>
    public async Task<SchedulerTemplateConfigurationResponseModel> GetSchedulerTemplateConfigurationAsync(SchedulerTemplateConfigurationRequestModel schedulerTemplateConfigurationRequestModel)
    {
        var result = await _getSchedulerTemplateConfigurationUnitOfWork.GetByWebUserIdAsync(schedulerTemplateConfigurationRequestModel.WebUserId);
        return new SchedulerTemplateConfigurationResponseModel() { SchedulerTemplateConfiguration = result };
    }
    /// <summary>
    /// This mirrors the scheduler lookup but uses the separate tooltip unit of work, so a change to
    /// one lookup does not affect the other.
    /// </summary>
    public async Task<TooltipTemplateConfigurationResponseModel> GetTooltipTemplateConfigurationAsync(TooltipTemplateConfigurationRequestModel tooltipTemplateConfigurationRequestModel)
    {
        var result = await _getTooltipTemplateConfigurationUnitOfWork.GetByWebUserIdAsync(tooltipTemplateConfigurationRequestModel.WebUserId);
        return new TooltipTemplateConfigurationResponseModel() { TooltipTemplateConfiguration = result };
    }
}
