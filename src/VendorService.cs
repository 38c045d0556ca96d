/*
 * Serves vendor data through two reads: vendors for a web user, and vendor products narrowed by
 * web user, customer, site and product. Each method takes the ids from its request model, awaits
 * the matching repository query, maps the rows to shared vendor models with AutoMapper, and wraps
 * them in a response model.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.models.Vendors;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services
{
    public class VendorService : ServiceBase, IVendorServiceContract
    {
        #region Fields
        private readonly ILogger<VendorService> _logger;
        private readonly IVendorRepository _vendorRepository;

        #endregion Fields

        #region Constructor
        public VendorService(IVendorRepository vendorRepository, IMapper mapper, ILogger<VendorService> logger) : base(mapper)
        {
            _vendorRepository = vendorRepository;
            _logger = logger;
        }
        #endregion Constructor

        #region CRUD Method
        public async Task<VendorResponseModel> GetVendors(VendorRequestModel vendorRequestModel)
        {
            // Only WebUserId from the request is passed to the repository query.
            var vendors = await _vendorRepository.GetVendors(vendorRequestModel.WebUserId);
            var vendorModels = _mapper.Map<IEnumerable<mellevan.web.shared.models.Vendors.VendorModel>>(vendors);

            return new VendorResponseModel
            {
                Vendors = vendorModels
            };
        }
        public async Task<VendorProductResponseModel> GetVendorProducts(VendorProductRequestModel vendorProductRequestModel)
        {
            // The four ids are passed by position in the order web user, customer, site, product.
            // Keep that order in step with the repository method's parameters, because swapping
            // two ids of the same type would still compile.
            var vendorProducts = await _vendorRepository.GetVendorProducts(vendorProductRequestModel.WebUserId, vendorProductRequestModel.CustomerId, vendorProductRequestModel.SiteId, vendorProductRequestModel.ProductId);
            var vendorProductModels = _mapper.Map<IEnumerable<mellevan.web.shared.models.Vendors.VendorProductModel>>(vendorProducts);

            return new VendorProductResponseModel
            {
                VendorProducts = vendorProductModels
            };
        }
        #endregion CRUD Method
    }
}
