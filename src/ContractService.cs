/*
 * Returns contracts either in full or restricted to a list of customer identifiers. Both public
 * methods fetch from the contract repository and then pass the result to one private step that
 * maps the entities to contract models and wraps them in a response model.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.models.Contracts;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.Jobs;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;
public class ContractService : ServiceBase, IContractServiceContract
{
    private readonly ILogger<ContractService> _logger;
    private readonly IContractRepository _contractRepository;
    public ContractService(IContractRepository contractRepository, IMapper mapper, ILogger<ContractService> logger) : base(mapper)
    {
        _contractRepository = contractRepository;
        _logger = logger;
    }

    public async Task<ContractResponseModel> GetAllAsync()
    {
        IEnumerable<Contract>? allContracts = await _contractRepository.GetAllAsync();
        return await CreateContractResponseModel(allContracts);
    }

    public async Task<ContractResponseModel> GetByCustomerIdsAsync(IList<Guid> customerIds)
    {
        // The customer identifier list goes to the repository unchanged; this method does not
        // itself handle empty or duplicate identifiers.
        IEnumerable<Contract>? contracts = await _contractRepository.GetByCustomerIdsAsync(customerIds);
        return await CreateContractResponseModel(contracts);
    }

    /// <summary>
    /// Both public lookups call this method, so their responses have the same shape.
    /// </summary>
    private async Task<ContractResponseModel> CreateContractResponseModel(IEnumerable<Contract>? contracts)
    {
        IEnumerable<ContractModel>? mappedContractModel = _mapper.Map<IEnumerable<ContractModel>>(contracts);
        return new ContractResponseModel() { Contracts = mappedContractModel };
    }
}
