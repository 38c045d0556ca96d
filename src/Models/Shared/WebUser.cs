/*
 * Serializable web user summary: id, name and, for a customer user, the customer id, which is null
 * for staff.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.models.WebUser;

[DataContract]
public class WebsiteWebUserModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
    [DataMember(Order = 3)] public Guid? CustomerId { get; set; }
}
