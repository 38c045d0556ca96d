/*
 * Returns every job issue known to the repository, shaped for callers. GetJobIssues awaits the
 * repository's GetAllAsync, maps the stored entities to JobIssueModel items through AutoMapper,
 * and places them in a JobIssueResponseModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using core.extensions;
using core.repositories.Exceptions;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.models.JobIssues;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.Jobs;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;
using mellevan.web.shared.services;

namespace mellevan.web.shared.contracts.Services
{
    public class JobIssueService : ServiceBase, IJobIssueServiceContract
    {
        private readonly ILogger<JobIssueService> _logger;
        private readonly IJobIssueRepository _jobIssueRepository;

        /// <summary>
        /// The mapper is handed to ServiceBase, which makes it available below as _mapper; only the
        /// repository and logger are stored here.
        /// </summary>
        public JobIssueService(
            IJobIssueRepository jobIssueRepository,
            IMapper mapper,
            ILogger<JobIssueService> logger) : base(mapper)
        {
            _jobIssueRepository = jobIssueRepository;
            _logger = logger;
        }

        public async Task<JobIssueResponseModel> GetJobIssues()
        {
            // Get Jobs issues from repository
            var jobIssues = await _jobIssueRepository.GetAllAsync();
            // Errors from loading or mapping are not caught, so they surface through the task the
            // caller awaits.
            var mappedJobIssues = _mapper.Map<IEnumerable<JobIssueModel>>(jobIssues);

            return new JobIssueResponseModel()
            {
                JobIssues = mappedJobIssues
            };
        }
    }
}
