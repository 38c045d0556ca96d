/*
 * Declares a WCF document-store contract with two operations: listing document categories, and
 * uploading a resource described by a request model. Each operation has its own response type.
 */
using System.ServiceModel;

using mellevan.web.shared.contracts.models.Resources;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    [ServiceContract]
    public interface IDocStoreServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<DocStoreCategoryResponseModel> GetDocStoreCategoriesAsync();
        [OperationContract]
        Task<ResourceUploadResponseModel> UploadAsync(ResourceUploadRequestModel resourceUploadRequestModel);
    }
}
