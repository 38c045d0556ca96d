/*
 * Holds a PdaUser repository and a logger set by the constructor, and passes the mapper to
 * ServiceBase. The class declares no members beyond these fields and its constructor.
 */
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Repositories.Interfaces;
using AutoMapper;

namespace mellevan.web.shared.contracts.Services
{
    public class PdaUserService : ServiceBase, IPdaUserServiceContract
    {
        private readonly ILogger<PdaUserService> _logger;
        private readonly IPdaUserRepository _pdaUserRepository;

        public PdaUserService(IPdaUserRepository pdaUserRepository, IMapper mapper, ILogger<PdaUserService> logger)
            : base(mapper)
        {
            _pdaUserRepository = pdaUserRepository;
            _logger = logger;
        }
    }
}
