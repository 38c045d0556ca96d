/*
 * Declares a WCF contract with one parameterless operation that returns job areas in a response
 * model.
 */
using System.ServiceModel;

using mellevan.web.shared.contracts.models.JobAreas;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    [ServiceContract]
    public interface IJobAreaServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<JobAreaResponseModel> GetJobAreas();
    }
}
