/*
 * Lists every permission job group. The repository's full set is mapped to a list of
 * PermissionJobGroupModel and returned inside a GetAllPermissionJobGroupsResponseModel.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;
using mellevan.web.shared.models.PermissionJobGroups;
using AutoMapper;

namespace mellevan.web.shared.contracts.Services
{
    public class PermissionJobGroupService : ServiceBase, IPermissionJobGroupServiceContract
    {
        private readonly ILogger<PermissionJobGroupService> _logger;
        private readonly IPermissionJobGroupRepository _permissionJobGroupRepository;


        public PermissionJobGroupService(IPermissionJobGroupRepository permissionJobGroupRepository, IMapper mapper, ILogger<PermissionJobGroupService> logger)
            : base(mapper)
        {
            _permissionJobGroupRepository = permissionJobGroupRepository;
            _logger = logger;
        }

        /// <summary>
        /// Reads no request input, so every caller gets the whole set. Mapping to IList gives the
        /// response an indexable, counted collection whose order follows the repository's.
        /// </summary>
        public async Task<GetAllPermissionJobGroupsResponseModel> GetAllAsync()
        {
            var permissionJobGroups = await _permissionJobGroupRepository.GetAllAsync();

            // An empty repository result maps to an empty list.
            var mappedJobGroups = _mapper.Map<IList<PermissionJobGroupModel>>(permissionJobGroups);

            return new GetAllPermissionJobGroupsResponseModel
            {
                PermissionJobGroups = mappedJobGroups
            };
        }
    }
}
