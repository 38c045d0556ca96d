/*
 * Serves timesheet types. The repository's full set is loaded, mapped with AutoMapper to shared
 * TimesheetTypeModel objects, and returned in a response model. The mapper reaches ServiceBase
 * through the constructor, and the repository is injected alongside it.
 */
using AutoMapper;

using Microsoft.Extensions.Logging;

using mellevan.web.shared.contracts.models.TimesheetTypes;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services
{
    public class TimesheetTypeService : ServiceBase, ITimesheetTypeServiceContract
    {
        private readonly ILogger<TimesheetTypeService> _logger;
        private readonly ITimesheetTypeRepository _timesheetTypeRepository;

        public TimesheetTypeService(ITimesheetTypeRepository timesheetTypeRepository, IMapper mapper, ILogger<TimesheetTypeService> logger)
            : base(mapper)
        {
            _timesheetTypeRepository = timesheetTypeRepository;
            _logger = logger;
        }

        public async Task<TimesheetTypeResponseModel> GetTimesheetTypes()
        {
            var timesheetTypes = await _timesheetTypeRepository.GetAllAsync();
            // The target type is fully qualified to the shared Jobs models. Because the whole
            // sequence is mapped at once, an empty repository result gives an empty TimesheetTypes
            // collection.
            var timesheetTypeModels = _mapper.Map<IEnumerable<mellevan.web.shared.models.Jobs.TimesheetTypeModel>>(timesheetTypes);

            return new TimesheetTypeResponseModel
            {
                TimesheetTypes = timesheetTypeModels
            };
        }
    }
}
