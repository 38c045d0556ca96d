/*
 * Returns every asset status the repository holds, mapped by AutoMapper into shared status models
 * and wrapped in a single response model; it takes no filter, so each call returns the full list.
 */
using AutoMapper;

using Microsoft.Extensions.Logging;

using mellevan.web.shared.contracts.models.AxAssetStatuses;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;
public class AxAssetStatusService : ServiceBase, IAxAssetStatusServiceContract
{
    private readonly ILogger<AxAssetStatusService> _logger;
    private readonly IAxAssetStatusRepository _axAssetStatusRepository;

    public AxAssetStatusService(IAxAssetStatusRepository axAssetStatusRepository, IMapper mapper, ILogger<AxAssetStatusService> logger) : base(mapper)
    {
        _axAssetStatusRepository = axAssetStatusRepository;
        _logger = logger;
    }
    public async Task<AxAssetStatusResponseModel> GetAxAssetStatusesAsync()
    {
        var allAxAssetStatuses = await _axAssetStatusRepository.GetAllAsync();
        // The mapping target is the fully qualified shared status model under the asset models
        // namespace, not the contracts model imported above.
        var mappedAxAssetStatusModel = _mapper.Map<IEnumerable<shared.models.AxAssets.AxAssetStatuses.AxAssetStatusModel>>(allAxAssetStatuses);
        return new AxAssetStatusResponseModel() { AxAssetStatuses = mappedAxAssetStatusModel };
    }
}
