/*
 * Serves four kinds of audit listing for a web user over a date range: general, job, asset and ad
 * hoc audits. Each public method takes its own request model and forwards the same three values,
 * web user, start date and end date, to a matching repository query. It then maps the rows to that
 * kind's model and returns them in that kind's response. The methods share only the repository and
 * the mapper, so they can be called in any order.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.models.QxAudits;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.QxAudits;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;

public class QxAuditService : ServiceBase, IQxAuditServiceContract
{
    private readonly ILogger<QxAuditService> _logger;
    private readonly IQxAuditRepository _qxAuditRepository;

    public QxAuditService(IQxAuditRepository qxAuditRepository, IMapper mapper,
        ILogger<QxAuditService> logger) : base(mapper)
    {
        _qxAuditRepository = qxAuditRepository;
        _logger = logger;
    }

    public async Task<QxAuditResponseModel> GetAllByWebUserAsync(QxAuditRequestModel qxAuditRequestModel)
    {
        // Start and end dates go through unchanged, so the repository query decides whether the
        // range is inclusive and what happens when start is after end.
        var results = await _qxAuditRepository.GetAuditsByStartDateEndDateAsync(qxAuditRequestModel.WebUserId, qxAuditRequestModel.StartDate, qxAuditRequestModel.EndDate);
        var model = _mapper.Map<IEnumerable<QxAuditModel>>(results);

        return new QxAuditResponseModel()
        {
            QxAudits = model
        };
    }
    
    public async Task<JobAuditResponseModel> GetJobAuditsByWebUserAsync(JobAuditRequestModel jobAuditRequestModel)
    {
        var results = await _qxAuditRepository.GetJobAuditsByStartDateEndDateAsync(jobAuditRequestModel.WebUserId, jobAuditRequestModel.StartDate, jobAuditRequestModel.EndDate);
        // Job audit rows map to AuditJobModel, and the asset query below maps to AuditAssetModel.
        // Both maps must be configured in AutoMapper, or these lines throw.
        var model = _mapper.Map<IEnumerable<AuditJobModel>>(results);

        return new JobAuditResponseModel()
        {
            JobAudits = model
        };
    }    
    
    public async Task<AssetAuditResponseModel> GetAssetAuditsByWebUserAsync(AssetAuditRequestModel assetAuditRequestModel)
    {
        var results = await _qxAuditRepository.GetAssetAuditsByStartDateEndDateAsync(assetAuditRequestModel.WebUserId, assetAuditRequestModel.StartDate, assetAuditRequestModel.EndDate);
        var model = _mapper.Map<IEnumerable<AuditAssetModel>>(results);

        return new AssetAuditResponseModel()
        {
            AssetAudits = model
        };
    }     
    
    public async Task<AdHocAuditResponseModel> GetAdHocAuditsByWebUserAsync(AdHocAuditRequestModel adHocAuditRequestModel)
    {
        // Ad hoc audits follow the same pattern as the other three methods, with AdHocAuditModel
        // as the mapped type.
        var results = await _qxAuditRepository.GetAdHocAuditsByStartDateEndDateAsync(adHocAuditRequestModel.WebUserId, adHocAuditRequestModel.StartDate, adHocAuditRequestModel.EndDate);
        var model = _mapper.Map<IEnumerable<AdHocAuditModel>>(results);

        return new AdHocAuditResponseModel()
        {
            AdHocAudits = model
        };
    }
}
