/*
 * Declares a WCF contract with one operation that returns engineers for the web user described in
 * the request model.
 */
using System.ServiceModel;

using mellevan.web.shared.contracts.models.Engineers;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    [ServiceContract]
    public interface IEngineerServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<EngineerResponseModel> GetAllByWebUserAsync(EngineerRequestModel engineerRequestModel);
    }
}
