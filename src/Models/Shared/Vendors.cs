/*
 * Serializable vendor and vendor product records. A vendor product can point to a vendor and to a
 * product by id, and either link may be null. The Order numbers fix each member's position in the
 * serialized form.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.models.Vendors;

[DataContract]
public class VendorModel
{
    [DataMember(Order = 1)] public Guid VendorId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}

[DataContract]
public class VendorProductModel
{
    [DataMember(Order = 1)] public Guid VendorProductId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
    [DataMember(Order = 3)] public Guid? VendorId { get; set; }
    [DataMember(Order = 4)] public Guid? ProductId { get; set; }
}
