/*
 * Offers two document-store operations over one repository. Listing document categories returns
 * them mapped to shared category models. Uploading a file returns the blob URI produced by the
 * repository. The two calls are independent and share nothing besides the injected repository.
 */
using AutoMapper;

using Microsoft.Extensions.Logging;

using mellevan.web.shared.contracts.models.Resources;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;
public class DocStoreService : ServiceBase, IDocStoreServiceContract
{
    private readonly ILogger<DocStoreService> _logger;
    private readonly IDocStoreRepository _docStoreRepository;

    public DocStoreService(IDocStoreRepository docStoreRepository, IMapper mapper, ILogger<DocStoreService> logger) : base(mapper)
    {
        _docStoreRepository = docStoreRepository;
        _logger = logger;
    }

    public async Task<DocStoreCategoryResponseModel> GetDocStoreCategoriesAsync()
    {
        var docStoreCategories = await _docStoreRepository.GetDocStoreCategoriesAsync();
        // Categories map to the shared document-store category model before being wrapped.
        var mappedDocStoreCategoryModel = _mapper.Map<IEnumerable<shared.models.DocStores.DocStoreCategoryModel>>(docStoreCategories);
        return new DocStoreCategoryResponseModel() { DocStoreCategories = mappedDocStoreCategoryModel };
    }

    public async Task<ResourceUploadResponseModel> UploadAsync(ResourceUploadRequestModel resourceUploadRequestModel)
    {
        // The resource identifier, file contents and MIME type are passed in that order, and the
        // returned blob URI is put in the response without mapping.
        var blobUri = await _docStoreRepository.UploadAsync(resourceUploadRequestModel.ResourceId, resourceUploadRequestModel.FileContents, resourceUploadRequestModel.MimeType);
        return new ResourceUploadResponseModel() { BlobUri = blobUri };
    }
}
