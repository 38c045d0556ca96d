/*
 * Code-first service contract with one operation that lists every permission system group; the
 * operation takes no request model.
 */
using System.ServiceModel;
using mellevan.web.shared.models.PermissionSystemGroups;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Contract for listing permission system groups.
    /// </summary>
    [ServiceContract]
    public interface IPermissionSystemGroupServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<GetAllPermissionSystemGroupsResponseModel> GetAllAsync();
    }
}
