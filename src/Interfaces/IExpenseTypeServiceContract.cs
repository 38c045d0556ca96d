/*
 * Declares a WCF contract with one parameterless operation that returns expense types in a single
 * response model.
 */
using System.ServiceModel;

using mellevan.web.shared.contracts.models.ExpenseTypes;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    [ServiceContract]
    public interface IExpenseTypeServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<ExpenseTypeResponseModel> GetExpenseTypes();
    }
}
