/*
 * Returns SLA records, either all of them or those tied to a list of contract ids. Both public
 * methods fetch from the repository and then use one private helper, which maps the SLA entities
 * to SlaModel and wraps them, so the response shape is defined in one place.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.models.Slas;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.Jobs;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;

public class SlaService : ServiceBase, ISlaServiceContract
{
    private readonly ILogger<SlaService> _logger;
    private readonly ISlaRepository _slaRepository;

    public SlaService(ISlaRepository slaRepository, IMapper mapper,
        ILogger<SlaService> logger) : base(mapper)
    {
        _slaRepository = slaRepository;
        _logger = logger;
    }

    public async Task<SlaResponseModel> GetAllAsync()
    {
        var slas = await _slaRepository.GetAllAsync();

        return await CreateSlaResponseModel(slas);
    }

    public async Task<SlaResponseModel> GetByContractIdsAsync(IList<Guid> contractIds)
    {
        // The contract id list goes to the repository unchanged, so an empty list or one with
        // duplicate ids is handled there.
        var slas = await _slaRepository.GetByContractIdsAsync(contractIds);

        return await CreateSlaResponseModel(slas);
    }

    /// <summary>
    /// Nothing in this helper awaits, so the task it returns has already completed by the time
    /// callers await it.
    /// </summary>
    private async Task<SlaResponseModel> CreateSlaResponseModel(IEnumerable<SLA> slas)
    {
        var model = _mapper.Map<IEnumerable<SlaModel>>(slas);

        return new SlaResponseModel()
        {
            Slas = model
        };
    }
}
