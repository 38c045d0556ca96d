/*
 * Permission group reads and writes, plus the edit of one web user's permission record. The group
 * units of work share a base that loads a group with its roles, or throws not-found, and builds
 * fresh role rows from role names. Add, update and delete each change the manager's context and
 * then save once. Update and delete replace or remove all of the loaded group's role rows rather
 * than merging them. The web user edit creates the record on first use and otherwise overwrites
 * its name and group.
 */
using AutoMapper;
using core.repositories.Exceptions;
using mellevan.web.shared.contracts.models.PermissionGroup;
using mellevan.web.shared.repository.Managers.Interfaces;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.UnitOfWork.Interfaces;

namespace mellevan.web.shared.repository.UnitOfWork
{
    /// <summary>
    /// Base of the permission group units of work: the repository manager and the mapper.
    /// </summary>
    public abstract class PermissionGroupUnitOfWorkBase
    {
        protected readonly IAppRepositoryManager _repositoryManager;
        protected readonly IMapper _mapper;

        protected PermissionGroupUnitOfWorkBase(IAppRepositoryManager repositoryManager, IMapper mapper)
        {
            _repositoryManager = repositoryManager;
            _mapper = mapper;
        }

        protected async Task<PermissionGroup> GetGroupAsync(Guid permissionGroupId)
        {
            return await _repositoryManager.PermissionGroupRepository.GetWithRolesAsync(permissionGroupId)
                ?? throw new EntityNotFoundException(nameof(PermissionGroup), permissionGroupId);
        }

        /// <summary>
        /// Distinct uses ordinary string equality, so ["Admin","Admin","admin"] yields two rows,
        /// "Admin" and "admin". Each row gets a new id and the group's id, so the group's id must
        /// already be set.
        /// </summary>
        protected static List<PermissionGroupRole> Roles(PermissionGroup group, IEnumerable<string> roles)
        {
            return roles.Distinct().Select(role => new PermissionGroupRole { PermissionGroupRoleId = Guid.NewGuid(), PermissionGroupId = group.PermissionGroupId, Role = role }).ToList();
        }
    }

    public class GetPermissionGroupUnitOfWork(IAppRepositoryManager repositoryManager, IMapper mapper)
        : PermissionGroupUnitOfWorkBase(repositoryManager, mapper), IGetPermissionGroupUnitOfWork
    {
        public async Task<List<PermissionGroupGetResponseModel>> GetAllPermissionGroups()
        {
            return _mapper.Map<List<PermissionGroupGetResponseModel>>(await _repositoryManager.PermissionGroupRepository.GetAllWithRolesAsync());
        }
    }

    public class AddPermissionGroupUnitOfWork(IAppRepositoryManager repositoryManager, IMapper mapper)
        : PermissionGroupUnitOfWorkBase(repositoryManager, mapper), IAddPermissionGroupUnitOfWork
    {
        public async Task<PermissionGroupAndRolesModel> InsertGenericAsync(PermissionGroupAndRolesModel permissionGroupAndRolesModel)
        {
            // The id is fixed here, before roles are built, because each role row copies it;
            // Guid.Empty means a new id is generated.
            var group = new PermissionGroup
            {
                PermissionGroupId = permissionGroupAndRolesModel.PermissionGroupId == Guid.Empty ? Guid.NewGuid() : permissionGroupAndRolesModel.PermissionGroupId,
                Name = permissionGroupAndRolesModel.Name
            };
            // The roles are attached through the navigation collection, so adding the group also
            // inserts them.
            group.Roles = Roles(group, permissionGroupAndRolesModel.Roles);
            _repositoryManager.Context.PermissionGroups.Add(group);

            await _repositoryManager.SaveAsync();
            // The group is reloaded after saving, so the response reflects the stored rows.
            return _mapper.Map<PermissionGroupAndRolesModel>(await GetGroupAsync(group.PermissionGroupId));
        }
    }

    public class UpdatePermissionGroupUnitOfWork(IAppRepositoryManager repositoryManager, IMapper mapper)
        : PermissionGroupUnitOfWorkBase(repositoryManager, mapper), IUpdatePermissionGroupUnitOfWork
    {
        public async Task<PermissionGroupAndRolesModel> UpdateGenericAsync(PermissionGroupAndRolesModel permissionGroupAndRolesModel)
        {
            var group = await GetGroupAsync(permissionGroupAndRolesModel.PermissionGroupId);
            group.Name = permissionGroupAndRolesModel.Name;
            // Every existing role row is removed and replaced by new rows with new ids, even when
            // the names are unchanged. An empty list leaves the group with no roles; removal and
            // insertion happen in one save.
            _repositoryManager.Context.PermissionGroupRoles.RemoveRange(group.Roles);
            _repositoryManager.Context.PermissionGroupRoles.AddRange(Roles(group, permissionGroupAndRolesModel.Roles));

            await _repositoryManager.SaveAsync();
            return _mapper.Map<PermissionGroupAndRolesModel>(group);
        }
    }

    public class DeletePermissionGroupUnitOfWork(IAppRepositoryManager repositoryManager, IMapper mapper)
        : PermissionGroupUnitOfWorkBase(repositoryManager, mapper), IDeletePermissionGroupUnitOfWork
    {
        /// <summary>
        /// Only the model's PermissionGroupId is used; its name and roles are ignored.
        /// </summary>
        public async Task DeleteAsync(PermissionGroupAndRolesModel permissionGroupAndRolesModel)
        {
            var group = await GetGroupAsync(permissionGroupAndRolesModel.PermissionGroupId);
            // The role rows are removed explicitly in the same save as the group.
            _repositoryManager.Context.PermissionGroupRoles.RemoveRange(group.Roles);
            _repositoryManager.Context.PermissionGroups.Remove(group);
            await _repositoryManager.SaveAsync();
        }
    }
}

namespace mellevan.web.shared.repository.UnitOfWork.WebUserPermissions
{
    using mellevan.web.shared.models.WebUserPermissions;
    using mellevan.web.shared.repository.UnitOfWork.WebUserPermissions.Interfaces;

    public class EditWebUserPermissionUnitOfWork : IEditWebUserPermissionUnitOfWork<IAppRepositoryManager>
    {
        private readonly IAppRepositoryManager _repositoryManager;

        public EditWebUserPermissionUnitOfWork(IAppRepositoryManager repositoryManager)
        {
            _repositoryManager = repositoryManager;
        }

        /// <summary>
        /// Adds the web user's permission record when it has none yet.
        /// </summary>
        public async Task EditAsync(WebUserPermissionModel webUserPermissionModel)
        {
            var webUserPermission = await _repositoryManager.WebUserPermissionRepository.GetByWebUserIdAsync(webUserPermissionModel.WebUserId);
            if (webUserPermission == null)
            {
                // Only WebUserId is set here; the name and group below apply to new and existing
                // records alike.
                webUserPermission = new WebUserPermission { WebUserId = webUserPermissionModel.WebUserId };
                _repositoryManager.Context.WebUserPermissions.Add(webUserPermission);
            }

            webUserPermission.Name = webUserPermissionModel.Name;
            webUserPermission.PermissionGroupId = webUserPermissionModel.PermissionGroupId;
            // A single save stores either the insert or the update.
            await _repositoryManager.SaveAsync();
        }
    }
}
