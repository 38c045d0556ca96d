using System.Runtime.Serialization;
using mellevan.web.shared.models.Jobs;

namespace mellevan.web.shared.contracts.models.Teams;

/// <summary>
/// The teams a web user can see; TeamId, when given, narrows to that team.
/// </summary>
[DataContract]
public class TeamRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public Guid? TeamId { get; set; }
}

[DataContract]
public class TeamResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<TeamModel> Teams { get; set; }
}
