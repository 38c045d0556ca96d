namespace core.repositories.Interfaces;

/// <summary>
/// Read access to one entity set: every row, or one row by its key (null when there is none).
/// </summary>
public interface IRepositoryRead<TEntity, TKey> where TEntity : class
{
    Task<IEnumerable<TEntity>> GetAllAsync();

    Task<TEntity?> GetByIdAsync(TKey id);
}
