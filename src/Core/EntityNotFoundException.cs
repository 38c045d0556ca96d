namespace core.repositories.Exceptions;

/// <summary>
/// Thrown when a row that a write names by its key does not exist.
/// </summary>
public class EntityNotFoundException : Exception
{
    public EntityNotFoundException(string entityName, object key)
        : base($"{entityName} '{key}' was not found.")
    {
    }
}
