/*
 * Declares a WCF contract with one operation that takes a job type request model and returns job
 * types in a response model.
 */
using System.ServiceModel;
using mellevan.web.shared.contracts.models.JobTypes;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    [ServiceContract]
    public interface IJobTypeServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<JobTypeResponseModel> GetJobTypes(JobTypeRequestModel jobTypeRequestModel);
    }
}
