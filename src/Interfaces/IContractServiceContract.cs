/*
 * Declares a WCF contract for contract lookups. Only the lookup filtered by customer ids is marked
 * OperationContract, so WCF does not expose GetAllAsync as a service operation.
 */
using System.ServiceModel;

using mellevan.web.shared.contracts.models.Contracts;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    [ServiceContract]
    public interface IContractServiceContract : IServiceContract, IDisposable
    {
        Task<ContractResponseModel> GetAllAsync();
        [OperationContract]
        Task<ContractResponseModel> GetByCustomerIdsAsync(IList<Guid> customerIds);
    }
}
