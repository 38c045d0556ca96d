/*
 * Returns every MproDef record from its repository, mapped to MproDefModel and wrapped in an
 * MproDefResponseModel. The call takes no arguments and applies no per-user filter.
 */
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.contracts.models.MproDefs;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;
using mellevan.web.shared.models.Jobs;
using AutoMapper;

namespace mellevan.web.shared.contracts.Services
{
    public class MproDefService : ServiceBase, IMproDefServiceContract
    {
        private readonly ILogger<MproDefService> _logger;
        private readonly IMproDefRepository _mproDefRepository;

        public MproDefService(IMproDefRepository mproDefRepository, IMapper mapper, ILogger<MproDefService> logger)
            : base(mapper)
        {
            _mproDefRepository = mproDefRepository;
            _logger = logger;
        }

        /// <summary>
        /// Mapping is the only transformation, so the order and count of items match the repository
        /// result.
        /// </summary>
        public async Task<MproDefResponseModel> GetMproDefs()
        {
            var mproDefs = await _mproDefRepository.GetAllAsync();
            var mapped = _mapper.Map<IEnumerable<MproDefModel>>(mproDefs);

            return new MproDefResponseModel
            {
                MproDefs = mapped
            };
        }
    }
}
