using System.ServiceModel;
using mellevan.web.shared.contracts.models.SubLocations;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Sub-location lookups scoped to a web user: all, or cascading from chosen locations.
    /// </summary>
    [ServiceContract]
    public interface ISubLocationServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<SubLocationResponseModel> GetAllByWebUserAsync(SubLocationGetAllRequestModel subLocationRequestModel);

        [OperationContract]
        Task<SubLocationResponseModel> GetCascadingAsync(SubLocationCascadingRequestModel cascadingRequestModel);
    }
}
