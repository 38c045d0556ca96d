/*
 * Declares a WCF contract for fetching assets, either by web user or by a customer, site and web
 * user combination. Both operations return the same response model type.
 */
using System.ServiceModel;
using mellevan.web.shared.contracts.models.AxAssets;


namespace mellevan.web.shared.contracts.Services.Interfaces
{
    [ServiceContract]
    public interface IAxAssetServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<AxAssetResponseModel> GetAxAssetsByWebUserAsync(AxAssetByWebUserRequestModel axAssetByWebUserRequestModel);

        [OperationContract]
        Task<AxAssetResponseModel> GetAxAssetsByCustomerSiteWebUserAsync(AxAssetByCustomerSiteWebUserRequestModel axAssetByCustomerSiteWebUserRequestModel);
    }
}
