/*
 * Declares a WCF contract with one parameterless operation that returns all asset statuses in a
 * single response model.
 */
using System.ServiceModel;
using mellevan.web.shared.contracts.models.AxAssetStatuses;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    [ServiceContract]
    public interface IAxAssetStatusServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<AxAssetStatusResponseModel> GetAxAssetStatusesAsync();
    }
}
