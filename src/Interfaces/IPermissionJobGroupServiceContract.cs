/*
 * Declares a disposable service contract whose single operation returns permission job groups
 * wrapped in one response model.
 */
using System.ServiceModel;
using mellevan.web.shared.models.PermissionJobGroups;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Contract for listing permission job groups.
    /// </summary>
    [ServiceContract]
    public interface IPermissionJobGroupServiceContract : IServiceContract, IDisposable
    {
        /// <summary>
        /// The operation takes no parameters, so the call carries no filter and no web user id.
        /// </summary>
        [OperationContract]
        Task<GetAllPermissionJobGroupsResponseModel> GetAllAsync();
    }
}
