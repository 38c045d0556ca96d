/*
 * Collects the job, permission group and web user permission repositories of one request with
 * their context. Callers change data through the repositories and then call SaveAsync once to
 * write everything.
 */
using mellevan.web.shared.repository.Managers.Interfaces;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.repository.Managers;

/// <summary>
/// The context and repositories of one request; SaveAsync writes all their changes in one
/// transaction.
/// </summary>
public class AppRepositoryManager : IAppRepositoryManager
{
    /// <summary>
    /// The repositories and the context are all resolved from the same request scope, so the
    /// changes the repositories track sit in this one context.
    /// </summary>
    public AppRepositoryManager(AppDbContext context, IJobRepository jobRepository, IPermissionGroupRepository permissionGroupRepository, IWebUserPermissionRepository webUserPermissionRepository)
    {
        Context = context;
        JobRepository = jobRepository;
        PermissionGroupRepository = permissionGroupRepository;
        WebUserPermissionRepository = webUserPermissionRepository;
    }

    public AppDbContext Context { get; }

    public IJobRepository JobRepository { get; }

    public IPermissionGroupRepository PermissionGroupRepository { get; }

    public IWebUserPermissionRepository WebUserPermissionRepository { get; }

    /// <summary>
    /// Nothing tracked is written until this runs. A failed save throws and leaves the changes
    /// tracked in the context.
    /// </summary>
    public async Task SaveAsync()
    {
        await Context.SaveChangesAsync();
    }
}
