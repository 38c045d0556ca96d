/*
 * Lists every permission CrmContact group. It fetches the repository's full set, maps it to a list
 * of PermissionCrmContactGroupModel and wraps it in a
 * GetAllPermissionCrmContactGroupsResponseModel.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;
using mellevan.web.shared.models.PermissionCrmContactGroups;
using AutoMapper;

namespace mellevan.web.shared.contracts.Services
{
    public class PermissionCrmContactGroupService : ServiceBase, IPermissionCrmContactGroupServiceContract
    {
        private readonly ILogger<PermissionCrmContactGroupService> _logger;
        private readonly IPermissionCrmContactGroupRepository _permissionCrmContactGroupRepository;


        public PermissionCrmContactGroupService(IPermissionCrmContactGroupRepository permissionCrmContactGroupRepository, IMapper mapper, ILogger<PermissionCrmContactGroupService> logger)
            : base(mapper)
        {
            _permissionCrmContactGroupRepository = permissionCrmContactGroupRepository;
            _logger = logger;
        }

        /// <summary>
        /// Takes no arguments and returns the same full list to every caller. Mapping to IList
        /// gives the response an indexable, counted collection rather than a deferred sequence.
        /// </summary>
        public async Task<GetAllPermissionCrmContactGroupsResponseModel> GetAllAsync()
        {
            var permissionCrmContactGroups = await _permissionCrmContactGroupRepository.GetAllAsync();

            // Element order and count follow the repository result one to one.
            var mappedCrmContactGroups = _mapper.Map<IList<PermissionCrmContactGroupModel>>(permissionCrmContactGroups);

            return new GetAllPermissionCrmContactGroupsResponseModel
            {
                PermissionCrmContactGroups = mappedCrmContactGroups
            };
        }
    }
}
