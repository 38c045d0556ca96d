/*
 * Declares a WCF contract with one operation that takes a customer request model and returns the
 * matching customers in a response model.
 */
using System.ServiceModel;
using mellevan.web.shared.contracts.models.Customers;
using mellevan.web.shared.contracts.models.Sites;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    [ServiceContract]
    public interface ICustomerServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<CustomerResponseModel> GetCustomers(CustomerRequestModel customerRequestModel);
    }
}
