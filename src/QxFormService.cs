/*
 * Returns forms for a web user in one of two scopes: every form the repository gives for that
 * user, or only those for a given customer and site. Both paths query the form repository, map the
 * results to QxFormModel and wrap them in the same QxFormResponseModel type, so callers read the
 * result the same way whichever method they used.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.models.QxForms;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.QxForms;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;

public class QxFormService : ServiceBase, IQxFormServiceContract
{
    private readonly ILogger<QxFormService> _logger;
    private readonly IQxFormRepository _qxFormRepository;

    public QxFormService(IQxFormRepository qxFormRepository, IMapper mapper,
        ILogger<QxFormService> logger) : base(mapper)
    {
        _qxFormRepository = qxFormRepository;
        _logger = logger;
    }

    public async Task<QxFormResponseModel> GetQxFormByWebUserAsync(QxFormByWebUserRequestModel qxFormByWebUserRequestModel)
    {
        // Only the web user id is read from this request model.
        var qxForms = await _qxFormRepository.GetAllByWebUserAsync(qxFormByWebUserRequestModel.WebUserId);
        var model = _mapper.Map<IEnumerable<QxFormModel>>(qxForms);

        return new QxFormResponseModel()
        {
            QxForms = model
        };
    }
    
    public async Task<QxFormResponseModel> GetQxFormByCustomerSiteWebUserAsync(QxFormByCustomerSiteWebUserRequestModel qxFormByCustomerSiteWebUserRequestModel)
    {
        // Customer and site narrow the query along with the web user. The arguments are passed by
        // position, so their order must stay web user, customer, site.
        var qxForms = await _qxFormRepository.GetAllByCustomerSiteWebUserAsync(qxFormByCustomerSiteWebUserRequestModel.WebUserId, qxFormByCustomerSiteWebUserRequestModel.CustomerId, qxFormByCustomerSiteWebUserRequestModel.SiteId);
        var model = _mapper.Map<IEnumerable<QxFormModel>>(qxForms);

        return new QxFormResponseModel()
        {
            QxForms = model
        };
    }
}
