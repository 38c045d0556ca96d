/*
 * Returns all job areas from the repository, mapped by AutoMapper into shared job area models and
 * wrapped in a response model.
 */
using AutoMapper;

using Microsoft.Extensions.Logging;

using mellevan.web.shared.contracts.models.JobAreas;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;
public class JobAreaService : ServiceBase, IJobAreaServiceContract
{
    private readonly ILogger<JobAreaService> _logger;
    private readonly IJobAreaRepository _jobAreaRepository;

    public JobAreaService(IJobAreaRepository jobAreaRepository, IMapper mapper, ILogger<JobAreaService> logger) : base(mapper)
    {
        _jobAreaRepository = jobAreaRepository;
        _logger = logger;
    }

    public async Task<JobAreaResponseModel> GetJobAreas()
    {
        // No filter or paging is applied, so the response holds every area the repository returns.
        var jobAreas = await _jobAreaRepository.GetAllAsync();
        var mappedJobAreaModel = _mapper.Map<IEnumerable<shared.models.Jobs.JobAreaModel>>(jobAreas);
        return new JobAreaResponseModel() { JobAreas = mappedJobAreaModel };
    }
}
