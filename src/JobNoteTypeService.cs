/*
 * Supplies the full list of job note types as a response model. GetJobNoteTypes awaits the
 * repository's GetAllAsync, lets AutoMapper convert the stored entities into JobNoteTypeModel
 * items, and wraps the result in a JobNoteTypeResponseModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using core.extensions;
using core.repositories.Exceptions;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.models.JobNoteTypes;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.Jobs;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;
using mellevan.web.shared.services;

namespace mellevan.web.shared.contracts.Services
{
    public class JobNoteTypeService : ServiceBase, IJobNoteTypeServiceContract
    {
        private readonly ILogger<JobNoteTypeService> _logger;
        private readonly IJobNoteTypeRepository _jobNoteTypeRepository;

        /// <summary>
        /// The mapper is passed up to ServiceBase and used below as the inherited _mapper; the
        /// repository and logger go into fields of this class.
        /// </summary>
        public JobNoteTypeService(
            IJobNoteTypeRepository jobNoteTypeRepository,
            IMapper mapper,
            ILogger<JobNoteTypeService> logger) : base(mapper)
        {
            _jobNoteTypeRepository = jobNoteTypeRepository;
            _logger = logger;
        }

        public async Task<JobNoteTypeResponseModel> GetJobNoteTypes()
        {
            // Get job note types from repository
            var jobNoteTypes = await _jobNoteTypeRepository.GetAllAsync();
            // The whole sequence is mapped in one call with no error handling, so a repository or
            // mapping exception propagates to the caller.
            var mappedModels = _mapper.Map<IEnumerable<JobNoteTypeModel>>(jobNoteTypes);

            return new JobNoteTypeResponseModel()
            {
                JobNoteTypes = mappedModels
            };
        }
    }
}
