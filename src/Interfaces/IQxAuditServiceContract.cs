/*
 * Service contract for audit lookups by web user, with one operation for each kind of audit.
 */
using System.ServiceModel;
using mellevan.web.shared.contracts.models.QxAudits;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// A web user's audits within a date range: general, job, asset and ad hoc.
    /// </summary>
    [ServiceContract]
    public interface IQxAuditServiceContract : IServiceContract, IDisposable
    {
        /// <summary>
        /// Each of the four operations has its own request and response models, so one kind's wire
        /// shape can change without touching the others.
        /// </summary>
        [OperationContract]
        Task<QxAuditResponseModel> GetAllByWebUserAsync(QxAuditRequestModel qxAuditRequestModel);

        [OperationContract]
        Task<JobAuditResponseModel> GetJobAuditsByWebUserAsync(JobAuditRequestModel jobAuditRequestModel);

        [OperationContract]
        Task<AssetAuditResponseModel> GetAssetAuditsByWebUserAsync(AssetAuditRequestModel assetAuditRequestModel);

        [OperationContract]
        Task<AdHocAuditResponseModel> GetAdHocAuditsByWebUserAsync(AdHocAuditRequestModel adHocAuditRequestModel);
    }
}
