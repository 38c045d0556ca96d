/*
 * Returns the full list of parts from the part repository, mapped by AutoMapper into shared part
 * models and wrapped in a response model.
 */
using AutoMapper;

using Microsoft.Extensions.Logging;

using mellevan.web.shared.contracts.models.AxParts;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;
public class AxPartService : ServiceBase, IAxPartServiceContract
{
    private readonly ILogger<AxPartService> _logger;
    private readonly IAxPartRepository _axPartRepository;

    public AxPartService(IAxPartRepository axPartRepository, IMapper mapper, ILogger<AxPartService> logger) : base(mapper)
    {
        _axPartRepository = axPartRepository;
        _logger = logger;
    }

    public async Task<AxPartResponseModel> GetAxParts()
    {
        // The result is unfiltered: the whole repository result is mapped, with no paging or
        // per-user restriction applied here.
        var allAxParts = await _axPartRepository.GetAllAsync();
        var mappedAxPartModel = _mapper.Map<IEnumerable<shared.models.AxParts.AxPartModel>>(allAxParts);
        return new AxPartResponseModel() { AxParts = mappedAxPartModel };
    }
}
