/*
 * Serves the full list of job statuses. Every row the job status repository returns is mapped to
 * JobStatusModel and wrapped in a JobStatusResponseModel, with no filtering and no per-user scope.
 */
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.contracts.models.JobStatuses;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;
using mellevan.web.shared.models.Jobs;
using AutoMapper;

namespace mellevan.web.shared.contracts.Services
{
    public class JobStatusService : ServiceBase, IJobStatusServiceContract
    {
        private readonly ILogger<JobStatusService> _logger;
        private readonly IJobStatusRepository _jobStatusRepository;


        public JobStatusService(IJobStatusRepository jobStatusRepository, IMapper mapper, ILogger<JobStatusService> logger)
            : base(mapper)
        {
            _jobStatusRepository = jobStatusRepository;
            _logger = logger;
        }

        /// <summary>
        /// Takes no input, so every caller sees the same list. The repository result passes through
        /// AutoMapper in its original order, and the response holds only that mapped sequence.
        /// </summary>
        public async Task<JobStatusResponseModel> GetJobStatuses()
        {
            var jobStatuses = await _jobStatusRepository.GetAllAsync();
            var mapped = _mapper.Map<IEnumerable<JobStatusModel>>(jobStatuses);

            return new JobStatusResponseModel
            {
                JobStatuses = mapped
            };
        }
    }
}
