using System.ServiceModel;
using mellevan.web.shared.contracts.models.Media;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Contract for listing media. It takes no filter.
    /// </summary>
    [ServiceContract]
    public interface IMediaServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<MediaResponseModel> GetMedia();
    }
}
