/*
 * Returns every invoice line type the repository holds, mapped by AutoMapper into shared invoice
 * line type models and wrapped in one response model.
 */
using AutoMapper;

using Microsoft.Extensions.Logging;

using mellevan.web.shared.contracts.models.InvoiceLineTypes;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;
public class InvoiceLineTypeService : ServiceBase, IInvoiceLineTypeServiceContract
{
    private readonly ILogger<InvoiceLineTypeService> _logger;
    private readonly IInvoiceLineTypeRepository _invoiceLineTypeRepository;

    public InvoiceLineTypeService(IInvoiceLineTypeRepository invoiceLineTypeRepository, IMapper mapper, ILogger<InvoiceLineTypeService> logger) : base(mapper)
    {
        _invoiceLineTypeRepository = invoiceLineTypeRepository;
        _logger = logger;
    }

    public async Task<InvoiceLineTypeResponseModel> GetInvoiceLineTypes()
    {
        var invoiceLineTypes = await _invoiceLineTypeRepository.GetAllAsync();
        // The mapping target is in the shared jobs models namespace rather than the contracts
        // namespace imported above, from which the response type comes.
        var mappedInvoiceLineTypeModel = _mapper.Map<IEnumerable<shared.models.Jobs.InvoiceLineTypeModel>>(invoiceLineTypes);
        return new InvoiceLineTypeResponseModel() { InvoiceLineTypes = mappedInvoiceLineTypeModel };
    }
}
