using System.Runtime.Serialization;
using mellevan.web.shared.models.Jobs;

namespace mellevan.web.shared.contracts.models.Customers;

/// <summary>
/// The customers a web user can see; CustomerId, when given, narrows to that customer.
/// </summary>
[DataContract]
public class CustomerRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public Guid? CustomerId { get; set; }
}

[DataContract]
public class CustomerResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<CustomerModel> Customers { get; set; }
}
