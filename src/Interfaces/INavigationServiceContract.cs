using System.ServiceModel;
using mellevan.web.shared.contracts.models.Navigation;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Navigation items for the signed-in user, narrowed by a search query.
    /// </summary>
    [ServiceContract]
    public interface INavigationServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<NavigationResponseModel> GetNavigationBySearchQueryAsync(NavigationRequestModel navigationRequestModel);
    }
}
