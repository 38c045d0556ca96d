/*
 * Lists every permission asset group. The repository's full set is mapped to a list of
 * PermissionAssetGroupModel and returned in a GetAllPermissionAssetGroupsResponseModel.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;
using mellevan.web.shared.models.PermissionAssetGroups;
using AutoMapper;

namespace mellevan.web.shared.contracts.Services
{
    public class PermissionAssetGroupService : ServiceBase, IPermissionAssetGroupServiceContract
    {
        private readonly ILogger<PermissionAssetGroupService> _logger;
        private readonly IPermissionAssetGroupRepository _permissionAssetGroupRepository;


        public PermissionAssetGroupService(IPermissionAssetGroupRepository permissionAssetGroupRepository, IMapper mapper, ILogger<PermissionAssetGroupService> logger)
            : base(mapper)
        {
            _permissionAssetGroupRepository = permissionAssetGroupRepository;
            _logger = logger;
        }

        /// <summary>
        /// Maps to IList rather than a lazy sequence, so the response carries a materialised list
        /// that callers can index and count. No filtering or user scoping is applied.
        /// </summary>
        public async Task<GetAllPermissionAssetGroupsResponseModel> GetAllAsync()
        {
            var permissionAssetGroups = await _permissionAssetGroupRepository.GetAllAsync();

            var mappedAssetGroups = _mapper.Map<IList<PermissionAssetGroupModel>>(permissionAssetGroups);

            return new GetAllPermissionAssetGroupsResponseModel
            {
                PermissionAssetGroups = mappedAssetGroups
            };
        }
    }
}
