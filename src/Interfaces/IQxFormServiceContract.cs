using System.ServiceModel;
using mellevan.web.shared.contracts.models.QxForms;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Forms a web user can see, in full or narrowed to a customer and site.
    /// </summary>
    [ServiceContract]
    public interface IQxFormServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<QxFormResponseModel> GetQxFormByWebUserAsync(QxFormByWebUserRequestModel qxFormByWebUserRequestModel);

        [OperationContract]
        Task<QxFormResponseModel> GetQxFormByCustomerSiteWebUserAsync(QxFormByCustomerSiteWebUserRequestModel qxFormByCustomerSiteWebUserRequestModel);
    }
}
