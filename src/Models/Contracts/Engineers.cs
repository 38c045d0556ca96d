using System.Runtime.Serialization;
using mellevan.web.shared.models.Jobs;

namespace mellevan.web.shared.contracts.models.Engineers;

/// <summary>
/// The engineers a web user can see; EngineerId, when given, narrows to that engineer.
/// </summary>
[DataContract]
public class EngineerRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public Guid? EngineerId { get; set; }
}

[DataContract]
public class EngineerResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<EngineerModel> Engineers { get; set; }
}
