/*
 * Entity Framework entities for the application's tables. Many are plain id-and-name reference
 * lists. Some rows carry a nullable CustomerId that AppDbContext.VisibleTo can filter on, and some
 * have extra link ids. Web users, permission groups and their roles describe access. Language
 * resources, navigation items and per-user navigation settings supply what NavigationService
 * returns.
 */
using System.ComponentModel.DataAnnotations;

namespace mellevan.web.shared.repository.Models;

// Reference lists: read whole, with no filter.

public class AxAssetStatus { public Guid AxAssetStatusId { get; set; } public string Name { get; set; } }

public class AxPart { public Guid AxPartId { get; set; } public string Name { get; set; } }

public class CrmContact { public Guid CrmContactId { get; set; } public string Name { get; set; } }

public class DocStoreCategory { public Guid DocStoreCategoryId { get; set; } public string Name { get; set; } }

public class ExpenseType { public Guid ExpenseTypeId { get; set; } public string Name { get; set; } }

public class InvoiceLineType { public Guid InvoiceLineTypeId { get; set; } public string Name { get; set; } }

public class JobArea { public Guid JobAreaId { get; set; } public string Name { get; set; } }

public class JobCategory { public Guid JobCategoryId { get; set; } public string Name { get; set; } }

public class JobIssue { public Guid JobIssueId { get; set; } public string Name { get; set; } }

public class JobNoteType { public Guid JobNoteTypeId { get; set; } public string Name { get; set; } }

public class JobStatus { public Guid JobStatusId { get; set; } public string Name { get; set; } }

/// <summary>
/// [Key] is needed because MediaId fits neither Id nor MediaItemId, the names Entity Framework
/// looks for by convention.
/// </summary>
public class MediaItem { [Key] public Guid MediaId { get; set; } public string Name { get; set; } }

public class MproDef { public Guid MproDefId { get; set; } public string Name { get; set; } }

public class PartStatus { public Guid PartStatusId { get; set; } public string Name { get; set; } }

public class PdaUser { public Guid PdaUserId { get; set; } public string Name { get; set; } }

public class PermissionAssetGroup { public Guid PermissionAssetGroupId { get; set; } public string Name { get; set; } }

public class PermissionCrmContactGroup { public Guid PermissionCrmContactGroupId { get; set; } public string Name { get; set; } }

public class PermissionJobGroup { public Guid PermissionJobGroupId { get; set; } public string Name { get; set; } }

public class PermissionSystemGroup { public Guid PermissionSystemGroupId { get; set; } public string Name { get; set; } }

public class QxQuestionType { public Guid QxQuestionTypeId { get; set; } public string Name { get; set; } }

public class TaskCategory { public Guid TaskCategoryId { get; set; } public string Name { get; set; } }

public class TimesheetType { public Guid TimesheetTypeId { get; set; } public string Name { get; set; } }

public class WebReport
{
    public Guid WebReportId { get; set; }
    public string Name { get; set; }
    public bool Enabled { get; set; }
    public bool UseForJobCompletion { get; set; }
}

public class SLA
{
    /// <summary>
    /// Marks SlaId as the key explicitly rather than relying on name matching against the class
    /// name SLA.
    /// </summary>
    [Key]
    public Guid SlaId { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// An SLA has no CustomerId of its own and links only to a contract.
    /// </summary>
    public Guid? ContractId { get; set; }
}

public class Contract
{
    public Guid ContractId { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// Contract also carries a CustomerId, so it can be filtered the same way as the rows below.
    /// </summary>
    public Guid? CustomerId { get; set; }
}

// Rows seen by web user: CustomerId links a row to a customer (null: linked to none).

public class Customer { public Guid CustomerId { get; set; } public string Name { get; set; } }

public class Site { public Guid SiteId { get; set; } public string Name { get; set; } public Guid? CustomerId { get; set; } }

/// <summary>
/// A location stores its own CustomerId next to its SiteId, so filtering by customer reads this
/// column and does not go through the site.
/// </summary>
public class Location
{
    public Guid LocationId { get; set; }
    public string Name { get; set; }
    public Guid? SiteId { get; set; }
    public Guid? CustomerId { get; set; }
}

/// <summary>
/// Like Location, a sub-location keeps its own CustomerId alongside its parent link.
/// </summary>
public class SubLocation
{
    public Guid SubLocationId { get; set; }
    public string Name { get; set; }
    public Guid? LocationId { get; set; }
    public Guid? CustomerId { get; set; }
}

public class AxAsset
{
    public Guid AxAssetId { get; set; }
    public string Name { get; set; }
    public Guid? CustomerId { get; set; }
    public Guid? SiteId { get; set; }
}

public class Engineer
{
    public Guid EngineerId { get; set; }
    public string EngineerName { get; set; }
    public bool Active { get; set; }
    /// <summary>
    /// Separate from Active, so the two flags can be set independently.
    /// </summary>
    public bool VisibleOnCreateJob { get; set; }
    public Guid? CustomerId { get; set; }
}

public class Team { public Guid TeamId { get; set; } public string TeamName { get; set; } public Guid? CustomerId { get; set; } }

public class JobType { public Guid JobTypeId { get; set; } public string Name { get; set; } public Guid? CustomerId { get; set; } }

public class Product
{
    public Guid ProductId { get; set; }
    public string Name { get; set; }
    public Guid? CustomerId { get; set; }
    public Guid? SiteId { get; set; }
    /// <summary>
    /// Three optional links to line records; any combination of them may be null.
    /// </summary>
    public Guid? JobInvoiceLineId { get; set; }
    public Guid? QuoteLineId { get; set; }
    public Guid? InvoiceLineId { get; set; }
}

public class QxForm
{
    public Guid QxFormId { get; set; }
    public string Name { get; set; }
    public Guid? CustomerId { get; set; }
    public Guid? SiteId { get; set; }
}

/// <summary>
/// A completed audit. One with a JobId is a job audit, one with an AxAssetId an asset audit, one
/// with neither an ad hoc audit.
/// </summary>
public class QxAudit
{
    public Guid QxAuditId { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// DateTime with no time zone information stored alongside it.
    /// </summary>
    public DateTime AuditDate { get; set; }
    public Guid? CustomerId { get; set; }
    /// <summary>
    /// A row with both JobId and AxAssetId set fits neither case in the summary.
    /// </summary>
    public Guid? JobId { get; set; }
    public Guid? AxAssetId { get; set; }
}

public class Vendor { public Guid VendorId { get; set; } public string Name { get; set; } public Guid? CustomerId { get; set; } }

public class VendorProduct
{
    public Guid VendorProductId { get; set; }
    public string Name { get; set; }
    public Guid? VendorId { get; set; }
    public Guid? CustomerId { get; set; }
    public Guid? SiteId { get; set; }
    public Guid? ProductId { get; set; }
}

/// <summary>
/// A user of the website. CustomerId empty: a staff user, who sees every customer's rows.
/// </summary>
public class WebUser
{
    public Guid WebUserId { get; set; }
    public string Name { get; set; }
    public Guid? CustomerId { get; set; }
    /// <summary>
    /// For navigation titles, culture text is compared exactly with CultureInfo.Name, such as
    /// en-GB.
    /// </summary>
    public string Culture { get; set; }
    /// <summary>
    /// Prefix for client references, which the job repository issues as PREFIX-N.
    /// </summary>
    public string JobClientRefNoPrefix { get; set; }
}

/// <summary>
/// A web user's permission record; its permission group's roles are the user's permissions.
/// </summary>
public class WebUserPermission
{
    /// <summary>
    /// The key is the user id, so each web user can have at most one permission record.
    /// </summary>
    [Key]
    public Guid WebUserId { get; set; }
    public string Name { get; set; }
    public Guid? PermissionGroupId { get; set; }
}

public class PermissionGroup
{
    public Guid PermissionGroupId { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// Starts as an empty list so a new group never has null Roles; a role joins its group through
    /// PermissionGroupId.
    /// </summary>
    public List<PermissionGroupRole> Roles { get; set; } = new();
}

public class PermissionGroupRole
{
    public Guid PermissionGroupRoleId { get; set; }
    public Guid PermissionGroupId { get; set; }
    public string Role { get; set; }
}

/// <summary>
/// A translated text, found by its resource name and culture.
/// </summary>
public class LanguageResource
{
    public Guid LanguageResourceId { get; set; }
    /// <summary>
    /// NavigationService loads one culture's resources into a dictionary keyed by Name, so two rows
    /// with the same Name in one culture make that load throw.
    /// </summary>
    public string Name { get; set; }
    public string Culture { get; set; }
    public string Text { get; set; }
}

/// <summary>
/// A navigation item. Title is the name of its language resource; Permission, when set, is the
/// permission the user must hold to see it.
/// </summary>
public class NavigationItem
{
    public Guid NavigationItemId { get; set; }
    /// <summary>
    /// When no resource has this name in the requested culture, the name itself is shown as the
    /// title.
    /// </summary>
    public string Title { get; set; }
    /// <summary>
    /// Joined to the base URL with exactly one slash: base/ plus /jobs gives base/jobs.
    /// </summary>
    public string Path { get; set; }
    /// <summary>
    /// Null or empty means every user sees the item.
    /// </summary>
    public string Permission { get; set; }
    /// <summary>
    /// User items and configuration items are left out unless the caller asks for them.
    /// </summary>
    public bool IsUserItem { get; set; }
    public bool IsConfigurationItem { get; set; }
    /// <summary>
    /// Ignored when the caller asks for the new website on every item.
    /// </summary>
    public bool OnNewWebsite { get; set; }
    /// <summary>
    /// Items are returned in ascending SortOrder.
    /// </summary>
    public int SortOrder { get; set; }
}

/// <summary>
/// A web user's navigation settings on one server instance: the items hidden from the user.
/// </summary>
public class UserPermissionConfig
{
    public Guid UserPermissionConfigId { get; set; }
    public Guid WebUserId { get; set; }
    /// <summary>
    /// Looked up together with WebUserId, so a user can have different settings on each server
    /// instance.
    /// </summary>
    public string InstanceName { get; set; }
    /// <summary>
    /// Free text. Each item is hidden when its id's text appears anywhere in the string, ignoring
    /// case, so any separator between ids works.
    /// </summary>
    public string HiddenNavigationItemIds { get; set; }
}
