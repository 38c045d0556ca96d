/*
 * Reads permission groups with their roles, sorted by name for the full list, and a web user's
 * permission configuration for a named instance.
 */
using Microsoft.EntityFrameworkCore;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.repository.Repositories;

public class PermissionGroupRepository(AppDbContext context) : AppRepository<PermissionGroup>(context), IPermissionGroupRepository
{
    public async Task<List<PermissionGroup>> GetAllWithRolesAsync()
    {
        // Roles are eagerly included so mapped responses carry them.
        return await Set.Include(group => group.Roles).OrderBy(group => group.Name).ToListAsync();
    }

    public async Task<PermissionGroup?> GetWithRolesAsync(Guid permissionGroupId)
    {
        // Returns null for an unknown id; the units of work turn that into a not-found exception.
        return await Set.Include(group => group.Roles).FirstOrDefaultAsync(group => group.PermissionGroupId == permissionGroupId);
    }
}

public class PermissionRepository(AppDbContext context) : AppRepository<UserPermissionConfig>(context), IPermissionRepository
{
    public async Task<UserPermissionConfig?> GetUserPermissionConfig(Guid webUserId, string instanceName)
    {
        // Null when the user has no configuration for that instance.
        return await Set.FirstOrDefaultAsync(config => config.WebUserId == webUserId && config.InstanceName == instanceName);
    }
}
