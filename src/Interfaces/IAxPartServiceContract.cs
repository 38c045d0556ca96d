/*
 * Declares a WCF contract with one parameterless operation that returns parts wrapped in a
 * response model.
 */
using System.ServiceModel;
using mellevan.web.shared.contracts.models.AxParts;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    [ServiceContract]
    public interface IAxPartServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<AxPartResponseModel> GetAxParts();
    }
}
