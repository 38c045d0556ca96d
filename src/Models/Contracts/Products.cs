using System.Runtime.Serialization;
using mellevan.web.shared.models.Products;

namespace mellevan.web.shared.contracts.models.Products;

/// <summary>
/// The products a web user can see; each id, when given, narrows to the products with it.
/// </summary>
[DataContract]
public class ProductRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public Guid? CustomerId { get; set; }
    [DataMember(Order = 3)] public Guid? SiteId { get; set; }
    [DataMember(Order = 4)] public Guid? JobInvoiceLineId { get; set; }
    [DataMember(Order = 5)] public Guid? QuoteLineId { get; set; }
    [DataMember(Order = 6)] public Guid? InvoiceLineId { get; set; }
}

[DataContract]
public class ProductResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<ProductModel> Products { get; set; }
}
