/*
 * Reads the permission system groups the repository returns and hands them back as mapped models
 * inside a response object. The conversion uses the AutoMapper instance inherited from
 * ServiceBase, so a map from the repository type to PermissionSystemGroupModel must be registered
 * or the call throws.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.PermissionSystemGroups;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;

public class PermissionSystemGroupService : ServiceBase, IPermissionSystemGroupServiceContract
{
    private readonly ILogger<PermissionSystemGroupService> _logger;
    private readonly IPermissionSystemGroupRepository _permissionSystemGroupRepository;

    public PermissionSystemGroupService(IPermissionSystemGroupRepository permissionSystemGroupRepository, IMapper mapper,
        ILogger<PermissionSystemGroupService> logger) : base(mapper)
    {
        _permissionSystemGroupRepository = permissionSystemGroupRepository;
        _logger = logger;
    }

    public async Task<GetAllPermissionSystemGroupsResponseModel> GetAllAsync()
    {
        var permissionSystemGroups = await _permissionSystemGroupRepository.GetAllAsync();
        // Mapping to IList rather than IEnumerable gives callers an indexable list, and an empty
        // repository result gives an empty list in the response.
        var systemGroups = _mapper.Map<IList<PermissionSystemGroupModel>>(permissionSystemGroups);

        return new GetAllPermissionSystemGroupsResponseModel
        {
            PermissionSystemGroups = systemGroups
        };
    }
}
