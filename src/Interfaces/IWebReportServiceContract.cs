using System.ServiceModel;
using mellevan.web.shared.contracts.models.WebReport;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Web reports filtered by the request's flags.
    /// </summary>
    [ServiceContract]
    public interface IWebReportServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<WebReportResponseModel> GetWebReportsAsync(WebReportRequestModel webReportRequestModel);
    }
}
