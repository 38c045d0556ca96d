using System.ServiceModel;
using mellevan.web.shared.contracts.models.Products;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// Products a web user can see, narrowed by the request.
    /// </summary>
    [ServiceContract]
    public interface IProductServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<ProductResponseModel> GetProducts(ProductRequestModel productRequestModel);
    }
}
