/*
 * Returns locations for a web user in two ways: every location the repository holds for that user,
 * or a cascading subset narrowed by site ids and a location id. Both methods map repository rows
 * to the shared Jobs LocationModel and return them in the same LocationResponseModel shape.
 */
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.contracts.models.Locations;
using mellevan.web.shared.contracts.models.SubLocations;
using mellevan.web.shared.repository.Repositories.Interfaces;
using AutoMapper;

namespace mellevan.web.shared.contracts.Services
{
    public class LocationService : ServiceBase, ILocationServiceContract
    {
        private readonly ILogger<LocationService> _logger;
        private readonly ILocationRepository _locationRepository;

        public LocationService(ILocationRepository locationRepository, IMapper mapper, ILogger<LocationService> logger)
            : base(mapper)
        {
            _locationRepository = locationRepository;
            _logger = logger;
        }

        /// <summary>
        /// Passes only WebUserId to the repository and returns its full result for that user,
        /// mapped item by item.
        /// </summary>
        public async Task<LocationResponseModel> GetAllByWebUserAsync(LocationGetAllRequestModel locationRequestModel)
        {
            var locations = await _locationRepository.GetAllByWebUserAsync(locationRequestModel.WebUserId);
            var mappedLocations = _mapper.Map<IEnumerable<mellevan.web.shared.models.Jobs.LocationModel>>(locations);

            return new LocationResponseModel
            {
                Locations = mappedLocations
            };
        }

        /// <summary>
        /// Forwards the user id, the site id collection and the location id unchanged. The
        /// repository decides how they narrow the result, and the mapped list is returned as is.
        /// </summary>
        public async Task<LocationResponseModel> GetCascadingAsync(LocationGetCascadingRequestModel locationGetCascadingRequestModel)
        {
            var locations = await _locationRepository.GetBySiteIdsAsync(locationGetCascadingRequestModel.WebUserId, locationGetCascadingRequestModel.SiteIds, locationGetCascadingRequestModel.LocationId);
            var mappedLocations = _mapper.Map<IEnumerable<mellevan.web.shared.models.Jobs.LocationModel>>(locations);

            return new LocationResponseModel
            {
                Locations = mappedLocations
            };
        }
    }
}
