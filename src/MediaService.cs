/*
 * Serves the media list. All records from the media repository are mapped to MediaModel and
 * returned inside a MediaResponseModel, with no request input and no filtering.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.models.Media;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.Media;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services
{
    public class MediaService : ServiceBase, IMediaServiceContract
    {
        private readonly ILogger<MediaService> _logger;
        private readonly IMediaRepository _mediaRepository;

        public MediaService(IMediaRepository mediaRepository, IMapper mapper, ILogger<MediaService> logger)
            : base(mapper)
        {
            _mediaRepository = mediaRepository;
            _logger = logger;
        }

        /// <summary>
        /// Every caller gets the same full set. The method adds nothing beyond the AutoMapper
        /// conversion and the wrapping response object.
        /// </summary>
        public async Task<MediaResponseModel> GetMedia()
        {
            var media = await _mediaRepository.GetAllAsync();
            var mapped = _mapper.Map<IEnumerable<MediaModel>>(media);

            return new MediaResponseModel
            {
                Media = mapped
            };
        }
    }
}
