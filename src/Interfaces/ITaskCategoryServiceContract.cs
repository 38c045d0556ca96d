using System.ServiceModel;
using mellevan.web.shared.contracts.models.TaskCategories;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Contract for listing task categories. It takes no filter.
    /// </summary>
    [ServiceContract]
    public interface ITaskCategoryServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<TaskCategoryResponseModel> GetTaskCategories();
    }
}
