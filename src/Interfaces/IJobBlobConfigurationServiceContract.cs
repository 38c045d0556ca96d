/*
 * Declares a WCF contract for job blob configuration with two operations. One returns the
 * scheduler template configuration and the other returns the tooltip template configuration, and
 * each takes its own request model.
 */
using System.ServiceModel;

using mellevan.web.shared.contracts.models.JobBlobConfiguration;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    [ServiceContract]
    public interface IJobBlobConfigurationServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<SchedulerTemplateConfigurationResponseModel> GetSchedulerTemplateConfigurationAsync(SchedulerTemplateConfigurationRequestModel schedulerTemplateConfigurationRequestModel);
        [OperationContract]
        Task<TooltipTemplateConfigurationResponseModel> GetTooltipTemplateConfigurationAsync(TooltipTemplateConfigurationRequestModel tooltipTemplateConfigurationRequestModel);
    }
}
