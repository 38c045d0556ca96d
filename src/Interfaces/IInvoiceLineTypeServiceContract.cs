/*
 * Declares a WCF contract with one parameterless operation that returns invoice line types wrapped
 * in a single response model.
 */
using System.ServiceModel;

using mellevan.web.shared.contracts.models.InvoiceLineTypes;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    [ServiceContract]
    public interface IInvoiceLineTypeServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<InvoiceLineTypeResponseModel> GetInvoiceLineTypes();
    }
}
