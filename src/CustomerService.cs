/*
 * Looks up customers by web user and customer identifier through the customer repository. It maps
 * them with AutoMapper to shared customer models and wraps them in a response model.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using AutoMapper;

using Microsoft.Extensions.Logging;

using mellevan.web.shared.contracts.models.Customers;
using mellevan.web.shared.contracts.models.Sites;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;
public class CustomerService : ServiceBase, ICustomerServiceContract
{
    private readonly ILogger<CustomerService> _logger;
    private readonly ICustomerRepository _customerRepository;
    public CustomerService(ICustomerRepository customerRepository, IMapper mapper, ILogger<CustomerService> logger) : base(mapper)
    {
        _customerRepository = customerRepository;
        _logger = logger;
    }

    public async Task<CustomerResponseModel> GetCustomers(CustomerRequestModel customerRequestModel)
    {
        var customer = await _customerRepository.GetAllByWebUserAndIdentifierAsync(customerRequestModel.WebUserId, customerRequestModel.CustomerId);
        // Customers map to the customer model in the shared jobs models namespace. The result is a
        // sequence even though a single customer identifier is passed.
        var mappedCustomerModel = _mapper.Map<IEnumerable<shared.models.Jobs.CustomerModel>>(customer);
        return new CustomerResponseModel() { Customers = mappedCustomerModel };
    }
}
