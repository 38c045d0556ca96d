using System.ServiceModel;
using mellevan.web.shared.contracts.models.Vendors;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Vendor and vendor product lookups scoped to a web user.
    /// </summary>
    [ServiceContract]
    public interface IVendorServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<VendorResponseModel> GetVendors(VendorRequestModel vendorRequestModel);

        [OperationContract]
        Task<VendorProductResponseModel> GetVendorProducts(VendorProductRequestModel vendorProductRequestModel);
    }
}
