using System.ServiceModel;
using mellevan.web.shared.contracts.models.Slas;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Service level agreements: all, or those of a set of contracts.
    /// </summary>
    [ServiceContract]
    public interface ISlaServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<SlaResponseModel> GetAllAsync();

        [OperationContract]
        Task<SlaResponseModel> GetByContractIdsAsync(IList<Guid> contractIds);
    }
}
