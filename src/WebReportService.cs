/*
 * Returns web reports filtered by two flags from the request, Enabled and UseForJobCompletion. The
 * repository applies the filter, and the results are mapped with AutoMapper to shared
 * WebReportModel objects and wrapped in a response model.
 */
using AutoMapper;

using Microsoft.Extensions.Logging;

using mellevan.web.shared.contracts.models.WebReport;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services
{
    public class WebReportService : ServiceBase, IWebReportServiceContract
    {
        private readonly ILogger<WebReportService> _logger;
        private readonly IWebReportRepository _webReportRepository;

        public WebReportService(IWebReportRepository webReportRepository, IMapper mapper, ILogger<WebReportService> logger)
            : base(mapper)
        {
            _webReportRepository = webReportRepository;
            _logger = logger;
        }

        public async Task<WebReportResponseModel> GetWebReportsAsync(WebReportRequestModel webReportRequestModel)
        {
            // Both flags go straight to the repository, which decides how each value narrows the
            // set; the service adds no filtering of its own.
            var webReports = await _webReportRepository.GetFilteredWebReportsAsync(webReportRequestModel.Enabled, webReportRequestModel.UseForJobCompletion);
            var webReportModels = _mapper.Map<IEnumerable<mellevan.web.shared.models.WebReport.WebReportModel>>(webReports);

            return new WebReportResponseModel
            {
                WebReports = webReportModels
            };
        }
    }
}
