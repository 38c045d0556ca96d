/*
 * Declares a WCF contract with one parameterless operation that returns job note types in a single
 * response model.
 */
using System.ServiceModel;

using mellevan.web.shared.contracts.models.JobNoteTypes;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    [ServiceContract]
    public interface IJobNoteTypeServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<JobNoteTypeResponseModel> GetJobNoteTypes();
    }
}
