using core.repositories.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace core.repositories;

/// <summary>
/// The one EF Core implementation of <see cref="IRepositoryRead{TEntity, TKey}"/> that every
/// repository builds on.
/// </summary>
public class RepositoryRead<TEntity, TKey> : IRepositoryRead<TEntity, TKey> where TEntity : class
{
    protected readonly DbContext _context;

    public RepositoryRead(DbContext context)
    {
        _context = context;
    }

    protected DbSet<TEntity> Set => _context.Set<TEntity>();

    public async Task<IEnumerable<TEntity>> GetAllAsync()
    {
        return await Set.ToListAsync();
    }

    public async Task<TEntity?> GetByIdAsync(TKey id)
    {
        return await Set.FindAsync(id);
    }
}
