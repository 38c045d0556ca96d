using System.ServiceModel;
using mellevan.web.shared.contracts.models.TimesheetTypes;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Contract for listing timesheet types. It takes no filter.
    /// </summary>
    [ServiceContract]
    public interface ITimesheetTypeServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<TimesheetTypeResponseModel> GetTimesheetTypes();
    }
}
