/*
 * Service contract with one operation, which takes a settings request model and returns a settings
 * response model; like the other contracts, it also extends IDisposable.
 */
using System.ServiceModel;
using mellevan.web.shared.contracts.models.Settings;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Returns this server's application settings.
    /// </summary>
    [ServiceContract]
    public interface IServerApplicationSettingsServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<ServerApplicationSettingsResponseModel> GetAsync(ServerApplicationSettingsRequestModel serverApplicationSettingsRequestModel);
    }
}
