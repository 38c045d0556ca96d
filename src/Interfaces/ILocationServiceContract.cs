using System.ServiceModel;
using mellevan.web.shared.contracts.models.Locations;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Location lookups scoped to a web user: all, or cascading from chosen sites.
    /// </summary>
    [ServiceContract]
    public interface ILocationServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<LocationResponseModel> GetAllByWebUserAsync(LocationGetAllRequestModel locationRequestModel);

        [OperationContract]
        Task<LocationResponseModel> GetCascadingAsync(LocationGetCascadingRequestModel locationGetCascadingRequestModel);
    }
}
