using System.Runtime.Serialization;
using mellevan.web.shared.models.Jobs;

namespace mellevan.web.shared.contracts.models.Sites;

[DataContract]
public class SiteGetAllRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
}

/// <summary>
/// Sites of the chosen customers (all when none are chosen), narrowed to SiteId when given.
/// </summary>
[DataContract]
public class SiteGetCascadingRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public IList<Guid> CustomerIds { get; set; } = new List<Guid>();
    [DataMember(Order = 3)] public Guid? SiteId { get; set; }
}

[DataContract]
public class SiteResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<SiteModel> Sites { get; set; }
}
