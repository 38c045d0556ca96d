using AutoMapper;

namespace mellevan.web.shared.contracts.Services;

/// <summary>
/// Service Base class
/// Handles Dispose() call from other services
/// And handles using statement
/// </summary>
public abstract class ServiceBase : IDisposable
{
    /// <summary>
    /// Public so each derived service can map repository entities to response models without
    /// holding its own mapper.
    /// </summary>
    public readonly IMapper _mapper;

    private bool _disposed;

    public ServiceBase(IMapper mapper)
    {
        _mapper = mapper;
    }

    public void Dispose()
    {
        Dispose(true);
    }

    /// <summary>
    /// The flag only stops repeat runs; the base class holds nothing to release.
    /// </summary>
    protected virtual void Dispose(bool isDisposing)
    {
        if (_disposed) return;

        _disposed = true;
    }
}
