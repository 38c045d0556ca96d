/*
 * Code-first service contract with one operation that lists every permission asset group; the
 * operation takes no request model.
 */
using System.ServiceModel;
using mellevan.web.shared.models.PermissionAssetGroups;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Contract for listing permission asset groups.
    /// </summary>
    [ServiceContract]
    public interface IPermissionAssetGroupServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<GetAllPermissionAssetGroupsResponseModel> GetAllAsync();
    }
}
