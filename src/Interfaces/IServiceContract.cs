namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Marks a service contract that the server maps as a code-first gRPC service.
    /// </summary>
    public interface IServiceContract
    {
    }
}
