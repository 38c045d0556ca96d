using System.ServiceModel;
using mellevan.web.shared.contracts.models.QxForms.QxQuestionTypes;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Contract for listing question types. It takes no filter.
    /// </summary>
    [ServiceContract]
    public interface IQxQuestionTypeServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<QxQuestionTypeResponseModel> GetQxQuestionTypes();
    }
}
