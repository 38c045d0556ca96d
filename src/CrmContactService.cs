/*
 * Returns all CRM contacts from the contact repository, mapped by AutoMapper into shared contact
 * models and wrapped in a response model.
 */
using AutoMapper;

using Microsoft.Extensions.Logging;

using mellevan.web.shared.contracts.models.CRMContacts;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;
public class CrmContactService : ServiceBase, ICrmContactServiceContract
{
    private readonly ILogger<CrmContactService> _logger;
    private readonly ICrmContactRepository _crmContactRepository;

    public CrmContactService(ICrmContactRepository crmContactRepository, IMapper mapper, ILogger<CrmContactService> logger) : base(mapper)
    {
        _crmContactRepository = crmContactRepository;
        _logger = logger;
    }

    public async Task<CrmContactResponseModel> GetCrmContacts()
    {
        // No filter is taken, so every call maps the whole repository result; the local variable
        // has a singular name but holds the full collection.
        var crmContact = await _crmContactRepository.GetAllAsync();
        var mappedCrmContactModel = _mapper.Map<IEnumerable<shared.models.CRMContacts.CrmContactModel>>(crmContact);
        return new CrmContactResponseModel() { CrmContacts = mappedCrmContactModel };
    }
}
