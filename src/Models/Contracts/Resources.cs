/*
 * Defines a response listing document store categories, and an upload pair. The upload request
 * carries a resource id, the raw file bytes and a MIME type, and the response returns a blob URI
 * string.
 */
using System.Runtime.Serialization;
using mellevan.web.shared.models.DocStores;

namespace mellevan.web.shared.contracts.models.Resources;

[DataContract]
public class DocStoreCategoryResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<DocStoreCategoryModel> DocStoreCategories { get; set; }
}

[DataContract]
public class ResourceUploadRequestModel
{
    [DataMember(Order = 1)] public Guid ResourceId { get; set; }
    /// <summary>
    /// The whole file travels as one byte array inside the message.
    /// </summary>
    [DataMember(Order = 2)] public byte[] FileContents { get; set; }
    [DataMember(Order = 3)] public string MimeType { get; set; }
}

[DataContract]
public class ResourceUploadResponseModel
{
    [DataMember(Order = 1)] public string BlobUri { get; set; }
}
