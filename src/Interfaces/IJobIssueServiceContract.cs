/*
 * Declares a WCF contract with one parameterless operation that returns job issues in a response
 * model.
 */
using System.ServiceModel;

using mellevan.web.shared.contracts.models.JobIssues;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    [ServiceContract]
    public interface IJobIssueServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<JobIssueResponseModel> GetJobIssues();
    }
}
