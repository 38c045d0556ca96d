using System.ServiceModel;
using mellevan.web.shared.contracts.models.PartStatuses;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Contract for listing part statuses. It takes no filter.
    /// </summary>
    [ServiceContract]
    public interface IPartStatusServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<PartStatusResponseModel> GetPartStatuses();
    }
}
