/*
 * Builds the engineer list for a web user. Engineers are read from the repository and mapped to
 * engineer models. When the current user holds the park-user permission, an extra synthetic
 * park-user entry is appended. That entry's display name comes from the user language service. The
 * permission is checked on every call, so two users making the same request can get different
 * results.
 */
using AutoMapper;

using Microsoft.Extensions.Logging;

using mellevan.web.shared.models.Jobs;
using mellevan.web.shared.contracts.models.Engineers;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Repositories.Interfaces;
using mellevan.web.shared.services.interfaces;

namespace mellevan.web.shared.contracts.Services;
public class EngineerService : ServiceBase, IEngineerServiceContract
{
    private readonly ILogger<EngineerService> _logger;
    private readonly IEngineerRepository _engineerRepository;
    private readonly ICurrentUserService _currentUserService;
    private readonly IUserLanguageService _userLanguageService;

    public EngineerService(
        IEngineerRepository engineerRepository,
        ICurrentUserService currentUserService,
        IUserLanguageService userLanguageService,
        IMapper mapper,
        ILogger<EngineerService> logger) : base(mapper)
    {
        _engineerRepository = engineerRepository;
        _currentUserService = currentUserService;
        _userLanguageService = userLanguageService;
        _logger = logger;
    }

    public async Task<EngineerResponseModel> GetAllByWebUserAsync(EngineerRequestModel engineerRequestModel)
    {
        var engineers = await _engineerRepository.GetAllByWebUserAndIdentifierAsync(engineerRequestModel.WebUserId, engineerRequestModel.EngineerId);
        var mappedEngineerModel = _mapper.Map<IEnumerable<EngineerModel>>(engineers);
        // This step must run after mapping, because the park user is built as an EngineerModel and
        // concatenated onto the mapped sequence.
        mappedEngineerModel = await ConditionallyUpdateEngineerModelWithParkUser(mappedEngineerModel);
        return new EngineerResponseModel() { Engineers = mappedEngineerModel };
    }

    private async Task<IEnumerable<EngineerModel>> ConditionallyUpdateEngineerModelWithParkUser(IEnumerable<EngineerModel> model)
    {
        if (await _currentUserService.CurrentUserHasPermission("System.IsParkUserEnabled"))
        {
            // The park user is awaited and fully built before Concat, and it is always placed
            // after the real engineers.
            model = model.Concat(new[] { await GetParkUserAsync() });
        }
        return model;
    }

    private async Task<EngineerModel> GetParkUserAsync()
    {
        // The entry is marked active and visible on job creation, and its identifier is the empty
        // Guid.
        return new EngineerModel
        {
            Active = true,
            EngineerName = await _userLanguageService.GetResourceByNameAsync("page.job.advancedEditor.parkUserLabel"),
            EngineerId = Guid.Empty,
            VisibleOnCreateJob = true
        };
    }
}
