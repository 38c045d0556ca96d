using System.Runtime.Serialization;
using mellevan.web.shared.models.Jobs;

namespace mellevan.web.shared.contracts.models.SubLocations;

[DataContract]
public class SubLocationGetAllRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
}

/// <summary>
/// Sub-locations of the chosen locations (all when none are chosen), narrowed to SubLocationId when given.
/// </summary>
[DataContract]
public class SubLocationCascadingRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public IList<Guid> LocationIds { get; set; } = new List<Guid>();
    [DataMember(Order = 3)] public Guid? SubLocationId { get; set; }
}

[DataContract]
public class SubLocationResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<SubLocationModel> SubLocations { get; set; }
}
