/*
 * Looks up products by passing identifiers from one request model straight to the repository, then
 * maps the rows to ProductModel objects and wraps them in a ProductResponseModel. Nothing is
 * filtered or validated here, so the repository decides how the identifiers narrow the query.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.models.Products;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.Products;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;

public class ProductService : ServiceBase, IProductServiceContract
{
    private readonly ILogger<ProductService> _logger;
    private readonly IProductRepository _productRepository;

    public ProductService(IProductRepository productRepository, IMapper mapper,
        ILogger<ProductService> logger) : base(mapper)
    {
        _productRepository = productRepository;
        _logger = logger;
    }

    public async Task<ProductResponseModel> GetProducts(ProductRequestModel productRequestModel)
    {
        // The six identifiers are passed by position, so their order must match the repository
        // signature: web user, customer, site, job invoice line, quote line, invoice line.
        var products = await _productRepository.GetProducts(productRequestModel.WebUserId, productRequestModel.CustomerId, productRequestModel.SiteId, productRequestModel.JobInvoiceLineId, productRequestModel.QuoteLineId, productRequestModel.InvoiceLineId);
        var model = _mapper.Map<IEnumerable<ProductModel>>(products);

        return new ProductResponseModel
        {
            Products = model
        };
    }
}
