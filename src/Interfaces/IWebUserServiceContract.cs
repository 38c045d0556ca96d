using System.ServiceModel;
using mellevan.web.shared.contracts.models.WebUsers;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Website web users that a web user can see.
    /// </summary>
    [ServiceContract]
    public interface IWebUserServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<WebUserResponseModel> GetWebsiteWebUsersByWebUserIdAsync(WebUserRequestModel webUserRequestModel);
    }
}
