/*
 * Service contract over permission groups, where each write carries a group together with its
 * roles.
 */
using System.ServiceModel;
using mellevan.web.shared.contracts.models.PermissionGroup;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Permission groups with their roles: list, insert, update and delete.
    /// </summary>
    [ServiceContract]
    public interface IPermissionGroupServiceContract : IServiceContract, IDisposable
    {
        /// <summary>
        /// Returns a bare list of group models, not a wrapping response model as the writes do.
        /// </summary>
        [OperationContract]
        Task<List<PermissionGroupGetResponseModel>> GetAllAsync();

        /// <summary>
        /// Insert, update and delete all take the same group-and-roles model and return the same
        /// response type.
        /// </summary>
        [OperationContract]
        Task<PermissionGroupResponseModel> InsertAsync(PermissionGroupAndRolesModel permissionGroup);

        [OperationContract]
        Task<PermissionGroupResponseModel> UpdateAsync(PermissionGroupAndRolesModel permissionGroup);

        [OperationContract]
        Task<PermissionGroupResponseModel> DeleteAsync(PermissionGroupAndRolesModel permissionGroup);
    }
}
