/*
 * Declares a WCF contract with one parameterless operation that returns CRM contacts wrapped in a
 * response model.
 */
using System.ServiceModel;
using mellevan.web.shared.contracts.models.CRMContacts;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    [ServiceContract]
    public interface ICrmContactServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<CrmContactResponseModel> GetCrmContacts();
    }
}
