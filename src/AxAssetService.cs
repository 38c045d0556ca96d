/*
 * Serves asset lists for a web user, either all of them or narrowed by customer and site. Each
 * lookup calls the asset repository, maps the rows through AutoMapper into shared asset models and
 * wraps them in a response model. Both lookups follow the same fetch, map and wrap path, and
 * nothing is kept between calls.
 */
using AutoMapper;

using Microsoft.Extensions.Logging;

using mellevan.web.shared.contracts.models.AxAssets;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;
public class AxAssetService : ServiceBase, IAxAssetServiceContract
{
    private readonly ILogger<AxAssetService> _logger;
    private readonly IAxAssetRepository _axAssetRepository;

    public AxAssetService(IAxAssetRepository axAssetRepository, IMapper mapper, ILogger<AxAssetService> logger) : base(mapper)
    {
        _axAssetRepository = axAssetRepository;
        _logger = logger;
    }

    public async Task<AxAssetResponseModel> GetAxAssetsByWebUserAsync(AxAssetByWebUserRequestModel axAssetByWebUserRequestModel)
    {
        var allAxAssets = await _axAssetRepository.GetAllByWebUserAsync(axAssetByWebUserRequestModel.WebUserId);
        // The mapping target is the shared asset model, not a type from the contracts models
        // namespace imported above.
        var mappedAxAssetModel = _mapper.Map<IEnumerable<shared.models.AxAssets.AxAssetModel>>(allAxAssets);
        return new AxAssetResponseModel() { AxAssets = mappedAxAssetModel };
    }

    public async Task<AxAssetResponseModel> GetAxAssetsByCustomerSiteWebUserAsync(AxAssetByCustomerSiteWebUserRequestModel axAssetByCustomerSiteWebUserRequestModel)
    {
        // The three identifiers are read from the request and passed in the order web user,
        // customer, site.
        var allAxAssets = await _axAssetRepository.GetAllByCustomerSiteWebUserAsync(axAssetByCustomerSiteWebUserRequestModel.WebUserId,axAssetByCustomerSiteWebUserRequestModel.CustomerId, axAssetByCustomerSiteWebUserRequestModel.SiteId);
        var mappedAxAssetModel = _mapper.Map<IEnumerable<shared.models.AxAssets.AxAssetModel>>(allAxAssets);
        return new AxAssetResponseModel() { AxAssets = mappedAxAssetModel };
    }
}
