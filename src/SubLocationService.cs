/*
 * Lists sub-locations for a web user, either all those the repository returns for the user or
 * those under a set of locations. Both methods call the sub-location repository, map the rows to
 * SubLocationModel and return a SubLocationResponseModel, so both calls produce results of the
 * same shape.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.models.SubLocations;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.Jobs;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;

public class SubLocationService : ServiceBase, ISubLocationServiceContract
{
    private readonly ILogger<SubLocationService> _logger;
    private readonly ISubLocationRepository _subLocationRepository;

    public SubLocationService(ISubLocationRepository subLocationRepository, IMapper mapper,
        ILogger<SubLocationService> logger) : base(mapper)
    {
        _subLocationRepository = subLocationRepository;
        _logger = logger;
    }

    public async Task<SubLocationResponseModel> GetAllByWebUserAsync(SubLocationGetAllRequestModel subLocationRequestModel)
    {
        // Only the web user id from the request is used here.
        var subLocations = await _subLocationRepository.GetAllByWebUserAsync(subLocationRequestModel.WebUserId);
        var model = _mapper.Map<IEnumerable<SubLocationModel>>(subLocations);

        return new SubLocationResponseModel()
        {
            SubLocations = model
        };
    }

    public async Task<SubLocationResponseModel> GetCascadingAsync(SubLocationCascadingRequestModel cascadingRequestModel)
    {
        // Three values reach the repository: the web user, the LocationIds collection and one
        // SubLocationId. How the single id combines with the location filter, and what an empty
        // collection returns, are decided there.
        var subLocations = await _subLocationRepository.GetByLocationIdsAsync(cascadingRequestModel.WebUserId, cascadingRequestModel.LocationIds, cascadingRequestModel.SubLocationId);
        var model = _mapper.Map<IEnumerable<SubLocationModel>>(subLocations);

        return new SubLocationResponseModel()
        {
            SubLocations = model
        };
    }
}
