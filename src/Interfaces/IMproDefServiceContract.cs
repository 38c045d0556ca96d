using System.ServiceModel;
using mellevan.web.shared.contracts.models.MproDefs;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Contract for listing MproDefs. It takes no filter.
    /// </summary>
    [ServiceContract]
    public interface IMproDefServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<MproDefResponseModel> GetMproDefs();
    }
}
