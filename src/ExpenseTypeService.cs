/*
 * Returns all expense types from the repository, mapped by AutoMapper into shared expense type
 * models and wrapped in a response model.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.models.ExpenseTypes;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;
public class ExpenseTypeService : ServiceBase, IExpenseTypeServiceContract
{
    private readonly ILogger<ExpenseTypeService> _logger;
    private readonly IExpenseTypeRepository _expenseTypeRepository;

    public ExpenseTypeService(IExpenseTypeRepository expenseTypeRepository, IMapper mapper, ILogger<ExpenseTypeService> logger) : base(mapper)
    {
        _expenseTypeRepository = expenseTypeRepository;
        _logger = logger;
    }

    public async Task<ExpenseTypeResponseModel> GetExpenseTypes()
    {
        var expenseType = await _expenseTypeRepository.GetAllAsync();
        // Expense types map to the model in the shared jobs namespace; because nothing is
        // filtered, every stored type reaches the caller.
        var mappedExpenseTypeModel = _mapper.Map<IEnumerable<shared.models.Jobs.ExpenseTypeModel>>(expenseType);
        return new ExpenseTypeResponseModel() { ExpenseTypes = mappedExpenseTypeModel };
    }
}
