/*
 * Pairs a request holding one web user id with a response listing WebsiteWebUserModel items from
 * the shared web user models.
 */
using System.Runtime.Serialization;
using mellevan.web.shared.models.WebUser;

namespace mellevan.web.shared.contracts.models.WebUsers;

[DataContract]
public class WebUserRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
}

[DataContract]
public class WebUserResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<WebsiteWebUserModel> WebUsers { get; set; }
}
