/*
 * Service contract for web user permissions, with two reads and one edit.
 */
using System.ServiceModel;
using mellevan.web.shared.contracts.models.WebUserPermissions;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Web user permissions: all, by web user, and the validated edit.
    /// </summary>
    [ServiceContract]
    public interface IWebUserPermissionServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<GetAllWebUserPermissionResponseModel> GetAllAsync();

        [OperationContract]
        Task<GetByWebUserPermissionResponseModel> GetByWebUserRequestAsync(GetByWebUserPermissionRequestModel getByWebUserRequestModel);

        /// <summary>
        /// The mapping profile maps this edit request onto WebUserPermissionModel, copying the
        /// request's lowercase name member into Name.
        /// </summary>
        [OperationContract]
        Task<EditWebUserPermissionResponseModel> EditAsync(EditWebUserPermissionRequestModel editWebUserPermissionRequestModel);
    }
}
