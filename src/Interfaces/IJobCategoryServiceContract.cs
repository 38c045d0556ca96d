/*
 * Declares a WCF contract with one parameterless operation that returns job categories in a single
 * response model.
 */
using System.ServiceModel;

using mellevan.web.shared.contracts.models.JobCategories;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    [ServiceContract]
    public interface IJobCategoryServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<JobCategoryResponseModel> GetJobCategories();
    }
}
