/*
 * Defines four audit record shapes that all share a QxAuditId, a name and an audit date. One adds
 * both optional job and asset ids, one adds only the job id, one adds only the asset id, and one
 * adds neither.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.models.QxAudits;

[DataContract]
public class QxAuditModel
{
    [DataMember(Order = 1)] public Guid QxAuditId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
    [DataMember(Order = 3)] public DateTime AuditDate { get; set; }
    [DataMember(Order = 4)] public Guid? JobId { get; set; }
    [DataMember(Order = 5)] public Guid? AxAssetId { get; set; }
}

/// <summary>
/// The orders 1 to 4 match QxAuditModel's first four members, so this is QxAuditModel without
/// AxAssetId.
/// </summary>
[DataContract]
public class AuditJobModel
{
    [DataMember(Order = 1)] public Guid QxAuditId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
    [DataMember(Order = 3)] public DateTime AuditDate { get; set; }
    [DataMember(Order = 4)] public Guid? JobId { get; set; }
}

/// <summary>
/// AxAssetId takes Order 4 here, where QxAuditModel gives it 5, so the two types do not line up by
/// position.
/// </summary>
[DataContract]
public class AuditAssetModel
{
    [DataMember(Order = 1)] public Guid QxAuditId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
    [DataMember(Order = 3)] public DateTime AuditDate { get; set; }
    [DataMember(Order = 4)] public Guid? AxAssetId { get; set; }
}

[DataContract]
public class AdHocAuditModel
{
    [DataMember(Order = 1)] public Guid QxAuditId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
    [DataMember(Order = 3)] public DateTime AuditDate { get; set; }
}
