/*
 * Defines four audit queries. Each pairs a request holding a web user id and a start and end date
 * with a response listing one kind of audit model: all audits, job audits, asset audits or ad hoc
 * audits.
 */
using System.Runtime.Serialization;
using mellevan.web.shared.models.QxAudits;

namespace mellevan.web.shared.contracts.models.QxAudits;

[DataContract]
public class QxAuditRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    /// <summary>
    /// StartDate and EndDate are plain DateTime values, and nothing in this type checks that
    /// StartDate comes before EndDate or fixes their DateTimeKind.
    /// </summary>
    [DataMember(Order = 2)] public DateTime StartDate { get; set; }
    [DataMember(Order = 3)] public DateTime EndDate { get; set; }
}

[DataContract]
public class QxAuditResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<QxAuditModel> QxAudits { get; set; }
}

/// <summary>
/// This has the same members and orders as QxAuditRequestModel; only the type differs.
/// </summary>
[DataContract]
public class JobAuditRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public DateTime StartDate { get; set; }
    [DataMember(Order = 3)] public DateTime EndDate { get; set; }
}

[DataContract]
public class JobAuditResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<AuditJobModel> JobAudits { get; set; }
}

/// <summary>
/// This has the same three members as the other audit requests, kept in the same order.
/// </summary>
[DataContract]
public class AssetAuditRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public DateTime StartDate { get; set; }
    [DataMember(Order = 3)] public DateTime EndDate { get; set; }
}

[DataContract]
public class AssetAuditResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<AuditAssetModel> AssetAudits { get; set; }
}

/// <summary>
/// This uses the same web user and date range shape as the job and asset audit requests.
/// </summary>
[DataContract]
public class AdHocAuditRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public DateTime StartDate { get; set; }
    [DataMember(Order = 3)] public DateTime EndDate { get; set; }
}

[DataContract]
public class AdHocAuditResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<AdHocAuditModel> AdHocAudits { get; set; }
}
