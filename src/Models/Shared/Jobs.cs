/*
 * Holds the shared job data contracts. These include lookup items of an id and a name, engineers,
 * teams and assignees, and contracts tied to customers. Sites, locations and sub-locations link
 * upward by parent ids, and SLAs tie to contracts. The file also holds the full job record and
 * JSON patch operations for changing a job. Parent links are nullable Guids, so a child can exist
 * without a parent, and each member's serialized position is fixed by its Order.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.models.Jobs;

[DataContract]
public class ContractModel
{
    [DataMember(Order = 1)] public Guid ContractId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
    /// <summary>
    /// This is nullable, so a contract may have no customer.
    /// </summary>
    [DataMember(Order = 3)] public Guid? CustomerId { get; set; }
}

[DataContract]
public class CustomerModel
{
    [DataMember(Order = 1)] public Guid CustomerId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}

[DataContract]
public class EngineerModel
{
    [DataMember(Order = 1)] public Guid EngineerId { get; set; }
    [DataMember(Order = 2)] public string EngineerName { get; set; }
    /// <summary>
    /// These are two separate flags, and nothing here links them, so an engineer can be inactive
    /// yet still marked visible on job creation.
    /// </summary>
    [DataMember(Order = 3)] public bool Active { get; set; }
    [DataMember(Order = 4)] public bool VisibleOnCreateJob { get; set; }
}

[DataContract]
public class TeamModel
{
    [DataMember(Order = 1)] public Guid TeamId { get; set; }
    [DataMember(Order = 2)] public string TeamName { get; set; }
}

/// <summary>
/// The engineers and teams that a job can be assigned to.
/// </summary>
[DataContract]
public class JobAssigneesModel
{
    /// <summary>
    /// Both lists start empty in a newly built instance, so callers can add engineers or teams
    /// without a null check.
    /// </summary>
    [DataMember(Order = 1)] public IList<EngineerModel> Engineers { get; set; } = new List<EngineerModel>();
    [DataMember(Order = 2)] public IList<TeamModel> Teams { get; set; } = new List<TeamModel>();
}

/// <summary>
/// This type and the lookup types after it, through TimesheetTypeModel, carry only an id and a
/// name.
/// </summary>
[DataContract]
public class ExpenseTypeModel
{
    [DataMember(Order = 1)] public Guid ExpenseTypeId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}

[DataContract]
public class InvoiceLineTypeModel
{
    [DataMember(Order = 1)] public Guid InvoiceLineTypeId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}

[DataContract]
public class JobAreaModel
{
    [DataMember(Order = 1)] public Guid JobAreaId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}

[DataContract]
public class JobCategoryModel
{
    [DataMember(Order = 1)] public Guid JobCategoryId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}

[DataContract]
public class JobIssueModel
{
    [DataMember(Order = 1)] public Guid JobIssueId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}

[DataContract]
public class JobNoteTypeModel
{
    [DataMember(Order = 1)] public Guid JobNoteTypeId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}

[DataContract]
public class JobStatusModel
{
    [DataMember(Order = 1)] public Guid JobStatusId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}

[DataContract]
public class JobTypeModel
{
    [DataMember(Order = 1)] public Guid JobTypeId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}

[DataContract]
public class MproDefModel
{
    [DataMember(Order = 1)] public Guid MproDefId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}

[DataContract]
public class TaskCategoryModel
{
    [DataMember(Order = 1)] public Guid TaskCategoryId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}

[DataContract]
public class TimesheetTypeModel
{
    [DataMember(Order = 1)] public Guid TimesheetTypeId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
}

[DataContract]
public class SiteModel
{
    [DataMember(Order = 1)] public Guid SiteId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
    /// <summary>
    /// This links the site to a customer id. LocationModel.SiteId and SubLocationModel.LocationId
    /// link upward the same way, giving customer, site, location and sub-location chains that match
    /// the cascading request models.
    /// </summary>
    [DataMember(Order = 3)] public Guid? CustomerId { get; set; }
}

[DataContract]
public class LocationModel
{
    [DataMember(Order = 1)] public Guid LocationId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
    /// <summary>
    /// This may be null, and such a location then has no site to cascade from.
    /// </summary>
    [DataMember(Order = 3)] public Guid? SiteId { get; set; }
}

[DataContract]
public class SubLocationModel
{
    [DataMember(Order = 1)] public Guid SubLocationId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
    [DataMember(Order = 3)] public Guid? LocationId { get; set; }
}

[DataContract]
public class SlaModel
{
    [DataMember(Order = 1)] public Guid SlaId { get; set; }
    [DataMember(Order = 2)] public string Name { get; set; }
    /// <summary>
    /// This links the SLA to a contract id, which may be null.
    /// </summary>
    [DataMember(Order = 3)] public Guid? ContractId { get; set; }
}

/// <summary>
/// Order numbers 1 to 14 fix each member's place in the serialized form. A new member should take
/// 15 rather than reuse or shift an existing number, or peers built on the current order would read
/// members wrongly.
/// </summary>
[DataContract]
public class JobModel
{
    [DataMember(Order = 1)] public Guid JobId { get; set; }
    [DataMember(Order = 2)] public string Title { get; set; }
    /// <summary>
    /// Customer, site, engineer and team ids are all optional, so a job can exist with any of them
    /// unset.
    /// </summary>
    [DataMember(Order = 3)] public Guid? CustomerId { get; set; }
    [DataMember(Order = 4)] public Guid? SiteId { get; set; }
    [DataMember(Order = 5)] public Guid? EngineerId { get; set; }
    [DataMember(Order = 6)] public Guid? TeamId { get; set; }
    /// <summary>
    /// These are plain DateTime values whose DateTimeKind is not fixed here, so both sides must
    /// agree on UTC or local time.
    /// </summary>
    [DataMember(Order = 7)] public DateTime StartDate { get; set; }
    [DataMember(Order = 8)] public DateTime EndDate { get; set; }
    /// <summary>
    /// RecurrenceRule and RecurrenceException are kept as plain strings and are not parsed in this
    /// type.
    /// </summary>
    [DataMember(Order = 9)] public string RecurrenceRule { get; set; }
    [DataMember(Order = 10)] public string RecurrenceException { get; set; }
    [DataMember(Order = 11)] public Guid? RecurrenceId { get; set; }
    [DataMember(Order = 12)] public Guid? CloneFromId { get; set; }
    /// <summary>
    /// ClientRefNo and ClientPO are free text, with no length or format rule in this type.
    /// </summary>
    [DataMember(Order = 13)] public string ClientRefNo { get; set; }
    [DataMember(Order = 14)] public string ClientPO { get; set; }
}

/// <summary>
/// The changes to one job: JSON patch operations on the job's properties.
/// </summary>
[DataContract]
public class JobPatchOperationModel
{
    [DataMember(Order = 1)] public Guid JobId { get; set; }
    /// <summary>
    /// This starts empty in a newly built instance, and the operations keep their list order.
    /// </summary>
    [DataMember(Order = 2)] public List<PatchOperationModel> Operations { get; set; } = new List<PatchOperationModel>();
}

/// <summary>
/// One JSON patch operation ("add", "replace" or "remove"); Path names a job property, Value is its new value as text.
/// </summary>
[DataContract]
public class PatchOperationModel
{
    /// <summary>
    /// Op is a string, not an enum, so a name other than the three listed is not rejected when the
    /// model is serialized.
    /// </summary>
    [DataMember(Order = 1)] public string Op { get; set; }
    /// <summary>
    /// For example, "/Title" addresses JobModel.Title.
    /// </summary>
    [DataMember(Order = 2)] public string Path { get; set; }
    /// <summary>
    /// A date, Guid or number must therefore be written as a string for the receiver to parse, and
    /// a remove needs no value.
    /// </summary>
    [DataMember(Order = 3)] public string Value { get; set; }
}
