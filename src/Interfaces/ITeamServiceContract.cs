using System.ServiceModel;
using mellevan.web.shared.contracts.models.Teams;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Contract for listing teams visible to a web user.
    /// </summary>
    [ServiceContract]
    public interface ITeamServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<TeamResponseModel> GetAllByWebUserAsync(TeamRequestModel teamRequestModel);
    }
}
