/*
 * Returns the teams found for a web user together with a team identifier, mapped to TeamModel
 * items inside a TeamResponseModel.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.models.Teams;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.Jobs;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;

public class TeamService : ServiceBase, ITeamServiceContract
{
    private readonly ILogger<TeamService> _logger;
    private readonly ITeamRepository _teamRepository;

    public TeamService(ITeamRepository teamRepository, IMapper mapper,
        ILogger<TeamService> logger) : base(mapper)
    {
        _teamRepository = teamRepository;
        _logger = logger;
    }

    public async Task<TeamResponseModel> GetAllByWebUserAsync(TeamRequestModel teamRequestModel)
    {
        // The team identifier is passed unchecked to the repository.
        var teams = await _teamRepository.GetAllByWebUserAndIdentifierAsync(teamRequestModel.WebUserId, teamRequestModel.TeamId);
        // The result is mapped as a sequence even when one team id is given, so callers read a
        // collection, which may be empty.
        var model = _mapper.Map<IEnumerable<TeamModel>>(teams);

        return new TeamResponseModel()
        {
            Teams = model
        };
    }
}
