using System.Runtime.Serialization;
using mellevan.web.shared.models.Jobs;

namespace mellevan.web.shared.contracts.models.Locations;

[DataContract]
public class LocationGetAllRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
}

/// <summary>
/// Locations of the chosen sites (all when none are chosen), narrowed to LocationId when given.
/// </summary>
[DataContract]
public class LocationGetCascadingRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public IList<Guid> SiteIds { get; set; } = new List<Guid>();
    [DataMember(Order = 3)] public Guid? LocationId { get; set; }
}

[DataContract]
public class LocationResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<LocationModel> Locations { get; set; }
}
