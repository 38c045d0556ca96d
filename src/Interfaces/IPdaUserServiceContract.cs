using System.ServiceModel;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Contract of the PDA user service, which has no operations yet.
    /// </summary>
    [ServiceContract]
    public interface IPdaUserServiceContract : IServiceContract, IDisposable
    {
    }
}
