using System.ServiceModel;
using mellevan.web.shared.models.PermissionCrmContactGroups;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Contract for listing permission CRM contact groups.
    /// </summary>
    [ServiceContract]
    public interface IPermissionCrmContactGroupServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<GetAllPermissionCrmContactGroupsResponseModel> GetAllAsync();
    }
}
