using System.ServiceModel;
using mellevan.web.shared.contracts.models.Sites;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Site lookups scoped to a web user: all, or cascading from chosen customers.
    /// </summary>
    [ServiceContract]
    public interface ISiteServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<SiteResponseModel> GetAllByWebUserAsync(SiteGetAllRequestModel siteRequestModel);

        [OperationContract]
        Task<SiteResponseModel> GetCascadingSites(SiteGetCascadingRequestModel siteGetCascadingRequestModel);
    }
}
