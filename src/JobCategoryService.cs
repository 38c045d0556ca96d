/*
 * Reads every job category from the repository and hands it back to callers as a response model.
 * GetJobCategories awaits the repository's GetAllAsync, has AutoMapper turn the stored entities
 * into JobCategoryModel items, and wraps that sequence in a JobCategoryResponseModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using core.extensions;
using core.repositories.Exceptions;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.models.JobCategories;
using mellevan.web.shared.contracts.models.JobIssues;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.Jobs;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;
using mellevan.web.shared.services;

namespace mellevan.web.shared.contracts.Services
{
    public class JobCategoryService : ServiceBase, IJobCategoryServiceContract
    {
        private readonly ILogger<JobCategoryService> _logger;
        private readonly IJobCategoryRepository _jobCategoryRepository;

        /// <summary>
        /// The mapper goes to the base constructor and is reached below as the inherited _mapper,
        /// while the repository and logger live in this class's own fields.
        /// </summary>
        public JobCategoryService(
            IJobCategoryRepository jobCategoryRepository,
            IMapper mapper,
            ILogger<JobCategoryService> logger) : base(mapper)
        {
            _jobCategoryRepository = jobCategoryRepository;
            _logger = logger;
        }

        public async Task<JobCategoryResponseModel> GetJobCategories()
        {
            // Get job categories from repository
            var jobCategories = await _jobCategoryRepository.GetAllAsync();
            // There is no try/catch, so an exception from the repository or the mapping reaches
            // the caller through the returned task.
            var mappedModels = _mapper.Map<IEnumerable<JobCategoryModel>>(jobCategories);

            return new JobCategoryResponseModel()
            {
                JobCategories = mappedModels
            };
        }
    }
}
