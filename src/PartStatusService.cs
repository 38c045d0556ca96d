/*
 * Serves all part statuses. The repository's full set is mapped to PartStatusModel and returned in
 * a PartStatusResponseModel, without input or filtering.
 */
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.contracts.models.PartStatuses;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;
using mellevan.web.shared.models.PartStatuses;
using AutoMapper;

namespace mellevan.web.shared.contracts.Services
{
    public class PartStatusService : ServiceBase, IPartStatusServiceContract
    {
        private readonly ILogger<PartStatusService> _logger;
        private readonly IPartStatusRepository _partStatusRepository;

        public PartStatusService(IPartStatusRepository partStatusRepository, IMapper mapper, ILogger<PartStatusService> logger)
            : base(mapper)
        {
            _partStatusRepository = partStatusRepository;
            _logger = logger;
        }

        /// <summary>
        /// Takes no arguments, so the same list is returned to every caller.
        /// </summary>
        public async Task<PartStatusResponseModel> GetPartStatuses()
        {
            // Use GetAllAsync from base IRepositoryRead<PartStatus,Guid>
            var partStatuses = await _partStatusRepository.GetAllAsync();
            // The mapped sequence keeps the repository's order and count. An empty repository
            // result yields an empty PartStatuses sequence rather than an error from this method.
            var mapped = _mapper.Map<IEnumerable<PartStatusModel>>(partStatuses);

            return new PartStatusResponseModel
            {
                PartStatuses = mapped
            };
        }
    }
}
