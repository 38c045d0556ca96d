/*
 * Serves the job types for one web user. The request's WebUserId goes to the job type repository,
 * and the rows it returns are mapped to JobTypeModel and wrapped in a JobTypeResponseModel.
 */
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.contracts.models.JobTypes;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;
using mellevan.web.shared.models.Jobs;
using AutoMapper;

namespace mellevan.web.shared.contracts.Services
{
    public class JobTypeService : ServiceBase, IJobTypeServiceContract
    {
        private readonly ILogger<JobTypeService> _logger;
        private readonly IJobTypeRepository _jobTypeRepository;


        public JobTypeService(IJobTypeRepository jobTypeRepository, IMapper mapper, ILogger<JobTypeService> logger)
            : base(mapper)
        {
            _jobTypeRepository = jobTypeRepository;
            _logger = logger;
        }

        /// <summary>
        /// Reads only WebUserId from the request. Whatever the repository returns for that id,
        /// including an empty set, is mapped and returned as JobTypes.
        /// </summary>
        public async Task<JobTypeResponseModel> GetJobTypes(JobTypeRequestModel jobTypeRequestModel)
        {
            var jobTypes = await _jobTypeRepository.GetAllByWebUserAsync(jobTypeRequestModel.WebUserId);
            var mapped = _mapper.Map<IEnumerable<JobTypeModel>>(jobTypes);

            return new JobTypeResponseModel
            {
                JobTypes = mapped
            };
        }
    }
}
