/*
 * Lists sites for a web user, either every site the repository returns for that user or a
 * cascading subset narrowed by customer ids and a site id. Both methods call the site repository,
 * map the results to SiteModel and return a SiteResponseModel, so either call produces results of
 * the same shape.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.models.Sites;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.Jobs;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;

public class SiteService : ServiceBase, ISiteServiceContract
{
    private readonly ILogger<SiteService> _logger;
    private readonly ISiteRepository _siteRepository;

    public SiteService(ISiteRepository siteRepository, IMapper mapper,
        ILogger<SiteService> logger) : base(mapper)
    {
        _siteRepository = siteRepository;
        _logger = logger;
    }

    public async Task<SiteResponseModel> GetAllByWebUserAsync(SiteGetAllRequestModel siteRequestModel)
    {
        // Only the web user id is taken from this request.
        var sites = await _siteRepository.GetAllByWebUserAsync(siteRequestModel.WebUserId);
        var model = _mapper.Map<IEnumerable<SiteModel>>(sites);

        return new SiteResponseModel()
        {
            Sites = model
        };
    }

    public async Task<SiteResponseModel> GetCascadingSites(SiteGetCascadingRequestModel siteGetCascadingRequestModel)
    {
        // The customer id collection and the single site id are handed to the repository as they
        // are. How an empty collection or an unset site id affects the result is decided there.
        var sites = await _siteRepository.GetByCustomerIdsAndSiteIdAsync(siteGetCascadingRequestModel.WebUserId, siteGetCascadingRequestModel.CustomerIds, siteGetCascadingRequestModel.SiteId);
        var model = _mapper.Map<IEnumerable<SiteModel>>(sites);

        return new SiteResponseModel()
        {
            Sites = model
        };
    }
}
