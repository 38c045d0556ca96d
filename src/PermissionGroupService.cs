/*
 * Manages permission groups and their roles through four unit-of-work objects, one each for
 * reading, adding, updating and deleting. The read passes the unit of work's result straight back.
 * Each of the three writes wraps its call so that any exception is logged and reported as Success
 * = false instead of reaching the caller. GroupAndRoles is filled only after a successful insert
 * or update.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.contracts.models.PermissionGroup;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;
using mellevan.web.shared.repository.UnitOfWork.Interfaces;
using AutoMapper;

namespace mellevan.web.shared.contracts.Services
{
    public class PermissionGroupService : ServiceBase, IPermissionGroupServiceContract
    {
        private readonly ILogger<PermissionGroupService> _logger;
        private readonly IPermissionGroupRepository _permissionGroupRepository;
        private IGetPermissionGroupUnitOfWork _getPermissionGroupUnitOfWork;
        private IUpdatePermissionGroupUnitOfWork _updatePermissionGroupUnitOfWork;
        private IAddPermissionGroupUnitOfWork _addPermissionGroupUnitOfWork;
        private IDeletePermissionGroupUnitOfWork _deletePermissionGroupUnitOfWork;

        public PermissionGroupService(IPermissionGroupRepository permissionGroupRepository, IMapper mapper, ILogger<PermissionGroupService> logger, 
            IGetPermissionGroupUnitOfWork getPermissionGroupUnitOfWork,
            IUpdatePermissionGroupUnitOfWork updatePermissionGroupUnitOfWork,
            IAddPermissionGroupUnitOfWork addPermissionGroupUnitOfWork,
            IDeletePermissionGroupUnitOfWork deletePermissionGroupUnitOfWork)
            : base(mapper)
        {
            _permissionGroupRepository = permissionGroupRepository;
            _logger = logger;
            _getPermissionGroupUnitOfWork = getPermissionGroupUnitOfWork;
            _updatePermissionGroupUnitOfWork = updatePermissionGroupUnitOfWork;
            _addPermissionGroupUnitOfWork = addPermissionGroupUnitOfWork;
            _deletePermissionGroupUnitOfWork = deletePermissionGroupUnitOfWork;
        }

        /// <summary>
        /// Returns the unit of work's list unchanged, with no mapping and no error handling, so any
        /// exception from it reaches the caller.
        /// </summary>
        public async Task<List<PermissionGroupGetResponseModel>> GetAllAsync()
        {
            return await _getPermissionGroupUnitOfWork.GetAllPermissionGroups();
        }

        /// <summary>
        /// If the insert throws, GroupAndRoles keeps its default value and only Success tells the
        /// caller it failed. The exception is logged, not rethrown.
        /// </summary>
        public async Task<PermissionGroupResponseModel> InsertAsync(PermissionGroupAndRolesModel permissionGroup)
        {
            var responseModel = new PermissionGroupResponseModel();

            try
            {
                var insertedPermissionGroup = await _addPermissionGroupUnitOfWork.InsertGenericAsync(permissionGroup);

                responseModel.GroupAndRoles = insertedPermissionGroup;
                // Success is set only after the awaited insert returns, so an insert that throws
                // never reports true.
                responseModel.Success = true;
            }
            catch (Exception ex) 
            {
                _logger.LogError(ex, "Error occurred when inserting a permission group");
                responseModel.Success = false;
            }
            
            return responseModel;
        }

        /// <summary>
        /// Follows the same pattern as InsertAsync. On success, the group and roles returned by the
        /// unit of work are sent back. On any exception, the response carries Success = false and
        /// no GroupAndRoles.
        /// </summary>
        public async Task<PermissionGroupResponseModel> UpdateAsync(PermissionGroupAndRolesModel permissionGroup)
        {
            var responseModel = new PermissionGroupResponseModel();

            try
            {
                var updatedPermissionGroup = await _updatePermissionGroupUnitOfWork.UpdateGenericAsync(permissionGroup);

                responseModel.GroupAndRoles = updatedPermissionGroup;
                responseModel.Success = true;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error occurred when updating a permission group");
                responseModel.Success = false;
            }

            return responseModel;
        }

        /// <summary>
        /// Unlike insert and update, this response never carries GroupAndRoles, even on success.
        /// Callers learn the outcome only from Success.
        /// </summary>
        public async Task<PermissionGroupResponseModel> DeleteAsync(PermissionGroupAndRolesModel permissionGroup)
        {
            var responseModel = new PermissionGroupResponseModel();
            try
            {
                await _deletePermissionGroupUnitOfWork.DeleteAsync(permissionGroup);
                responseModel.Success = true;
            }
            catch (Exception ex) 
            {
                _logger.LogError(ex, "Error occurred when deleting a permission group");
                responseModel.Success = false;
            }

            return responseModel;
        }
    }
}
