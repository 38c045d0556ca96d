using System.Runtime.Serialization;
using mellevan.web.shared.models.Vendors;

namespace mellevan.web.shared.contracts.models.Vendors;

[DataContract]
public class VendorRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
}

[DataContract]
public class VendorResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<VendorModel> Vendors { get; set; }
}

/// <summary>
/// The vendor products a web user can see; each id, when given, narrows to the vendor products with it.
/// </summary>
[DataContract]
public class VendorProductRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public Guid? CustomerId { get; set; }
    [DataMember(Order = 3)] public Guid? SiteId { get; set; }
    [DataMember(Order = 4)] public Guid? ProductId { get; set; }
}

[DataContract]
public class VendorProductResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<VendorProductModel> VendorProducts { get; set; }
}
