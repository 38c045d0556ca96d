/*
 * Defines two form queries, one by web user alone and one also narrowed by customer and site, both
 * answered by a shared response listing form models.
 */
using System.Runtime.Serialization;
using mellevan.web.shared.models.QxForms;

namespace mellevan.web.shared.contracts.models.QxForms;

[DataContract]
public class QxFormByWebUserRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
}

[DataContract]
public class QxFormByCustomerSiteWebUserRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    /// <summary>
    /// Both ids are nullable, so a caller can leave either one unset.
    /// </summary>
    [DataMember(Order = 2)] public Guid? CustomerId { get; set; }
    [DataMember(Order = 3)] public Guid? SiteId { get; set; }
}

[DataContract]
public class QxFormResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<QxFormModel> QxForms { get; set; }
}
