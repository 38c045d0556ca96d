/*
 * Declares a WCF contract with one parameterless operation that returns job statuses in a single
 * response model.
 */
using System.ServiceModel;

using mellevan.web.shared.contracts.models.JobStatuses;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    [ServiceContract]
    public interface IJobStatusServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<JobStatusResponseModel> GetJobStatuses();
    }
}
