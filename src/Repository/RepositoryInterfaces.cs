/*
 * Declares the repository interfaces, each built on IRepositoryRead keyed by Guid. The reference
 * lists add no members. Contracts, SLAs and web reports add filtered reads, and the remaining
 * interfaces add queries that take a web user id.
 */
using core.repositories.Interfaces;
using mellevan.web.shared.repository.Models;

namespace mellevan.web.shared.repository.Repositories.Interfaces;

// Reference lists: GetAllAsync from IRepositoryRead is all their callers use.

public interface IAxAssetStatusRepository : IRepositoryRead<AxAssetStatus, Guid> { }

/// <summary>
/// Implemented by AxPartRepository, which adds nothing to the inherited reads.
/// </summary>
public interface IAxPartRepository : IRepositoryRead<AxPart, Guid> { }

public interface ICrmContactRepository : IRepositoryRead<CrmContact, Guid> { }

public interface IExpenseTypeRepository : IRepositoryRead<ExpenseType, Guid> { }

public interface IInvoiceLineTypeRepository : IRepositoryRead<InvoiceLineType, Guid> { }

public interface IJobAreaRepository : IRepositoryRead<JobArea, Guid> { }

public interface IJobCategoryRepository : IRepositoryRead<JobCategory, Guid> { }

public interface IJobIssueRepository : IRepositoryRead<JobIssue, Guid> { }

public interface IJobNoteTypeRepository : IRepositoryRead<JobNoteType, Guid> { }

public interface IJobStatusRepository : IRepositoryRead<JobStatus, Guid> { }

/// <summary>
/// The entity here is MediaItem; MediaRepository implements it with no members of its own.
/// </summary>
public interface IMediaRepository : IRepositoryRead<MediaItem, Guid> { }

public interface IMproDefRepository : IRepositoryRead<MproDef, Guid> { }

public interface IPartStatusRepository : IRepositoryRead<PartStatus, Guid> { }

public interface IPdaUserRepository : IRepositoryRead<PdaUser, Guid> { }

public interface IPermissionAssetGroupRepository : IRepositoryRead<PermissionAssetGroup, Guid> { }

public interface IPermissionCrmContactGroupRepository : IRepositoryRead<PermissionCrmContactGroup, Guid> { }

public interface IPermissionJobGroupRepository : IRepositoryRead<PermissionJobGroup, Guid> { }

public interface IPermissionSystemGroupRepository : IRepositoryRead<PermissionSystemGroup, Guid> { }

public interface IQxQuestionTypeRepository : IRepositoryRead<QxQuestionType, Guid> { }

public interface ITaskCategoryRepository : IRepositoryRead<TaskCategory, Guid> { }

public interface ITimesheetTypeRepository : IRepositoryRead<TimesheetType, Guid> { }

public interface IContractRepository : IRepositoryRead<Contract, Guid>
{
    /// <summary>
    /// Implemented by ContractRepository: a null list returns no contracts, and a contract with no
    /// customer never matches.
    /// </summary>
    Task<IEnumerable<Contract>> GetByCustomerIdsAsync(IList<Guid> customerIds);
}

public interface ISlaRepository : IRepositoryRead<SLA, Guid>
{
    /// <summary>
    /// Implemented by SlaRepository: a null list returns no SLAs, and an SLA with no contract never
    /// matches.
    /// </summary>
    Task<IEnumerable<SLA>> GetByContractIdsAsync(IList<Guid> contractIds);
}

/// <summary>
/// Implemented by WebReportRepository, which filters in the query and loads the matches into a
/// list.
/// </summary>
public interface IWebReportRepository : IRepositoryRead<WebReport, Guid>
{
    /// <summary>
    /// Each flag, when given, keeps only the reports with that value.
    /// </summary>
    Task<IEnumerable<WebReport>> GetFilteredWebReportsAsync(bool? enabled, bool? useForJobCompletion);
}

// Looked up by web user: every method applies the visibility rule of AppDbContext.VisibleTo.

public interface IAxAssetRepository : IRepositoryRead<AxAsset, Guid>
{
    Task<IEnumerable<AxAsset>> GetAllByWebUserAsync(Guid webUserId);

    Task<IEnumerable<AxAsset>> GetAllByCustomerSiteWebUserAsync(Guid webUserId, Guid? customerId, Guid? siteId);
}

public interface ICustomerRepository : IRepositoryRead<Customer, Guid>
{
    Task<IEnumerable<Customer>> GetAllByWebUserAndIdentifierAsync(Guid webUserId, Guid? customerId);
}

public interface IEngineerRepository : IRepositoryRead<Engineer, Guid>
{
    Task<IEnumerable<Engineer>> GetAllByWebUserAsync(Guid webUserId);

    Task<IEnumerable<Engineer>> GetAllByWebUserAndIdentifierAsync(Guid webUserId, Guid? engineerId);
}

public interface ITeamRepository : IRepositoryRead<Team, Guid>
{
    Task<IEnumerable<Team>> GetAllByWebUserAsync(Guid webUserId);

    Task<IEnumerable<Team>> GetAllByWebUserAndIdentifierAsync(Guid webUserId, Guid? teamId);
}

public interface IJobTypeRepository : IRepositoryRead<JobType, Guid>
{
    Task<IEnumerable<JobType>> GetAllByWebUserAsync(Guid webUserId);
}

public interface ISiteRepository : IRepositoryRead<Site, Guid>
{
    Task<IEnumerable<Site>> GetAllByWebUserAsync(Guid webUserId);

    Task<IEnumerable<Site>> GetByCustomerIdsAndSiteIdAsync(Guid webUserId, IList<Guid> customerIds, Guid? siteId);
}

public interface ILocationRepository : IRepositoryRead<Location, Guid>
{
    Task<IEnumerable<Location>> GetAllByWebUserAsync(Guid webUserId);

    Task<IEnumerable<Location>> GetBySiteIdsAsync(Guid webUserId, IList<Guid> siteIds, Guid? locationId);
}

public interface ISubLocationRepository : IRepositoryRead<SubLocation, Guid>
{
    Task<IEnumerable<SubLocation>> GetAllByWebUserAsync(Guid webUserId);

    Task<IEnumerable<SubLocation>> GetByLocationIdsAsync(Guid webUserId, IList<Guid> locationIds, Guid? subLocationId);
}

public interface IProductRepository : IRepositoryRead<Product, Guid>
{
    Task<IEnumerable<Product>> GetProducts(Guid webUserId, Guid? customerId, Guid? siteId, Guid? jobInvoiceLineId, Guid? quoteLineId, Guid? invoiceLineId);
}

public interface IQxFormRepository : IRepositoryRead<QxForm, Guid>
{
    Task<IEnumerable<QxForm>> GetAllByWebUserAsync(Guid webUserId);

    Task<IEnumerable<QxForm>> GetAllByCustomerSiteWebUserAsync(Guid webUserId, Guid? customerId, Guid? siteId);
}

public interface IQxAuditRepository : IRepositoryRead<QxAudit, Guid>
{
    Task<IEnumerable<QxAudit>> GetAuditsByStartDateEndDateAsync(Guid webUserId, DateTime startDate, DateTime endDate);

    Task<IEnumerable<QxAudit>> GetJobAuditsByStartDateEndDateAsync(Guid webUserId, DateTime startDate, DateTime endDate);

    Task<IEnumerable<QxAudit>> GetAssetAuditsByStartDateEndDateAsync(Guid webUserId, DateTime startDate, DateTime endDate);

    Task<IEnumerable<QxAudit>> GetAdHocAuditsByStartDateEndDateAsync(Guid webUserId, DateTime startDate, DateTime endDate);
}

public interface IVendorRepository : IRepositoryRead<Vendor, Guid>
{
    Task<IEnumerable<Vendor>> GetVendors(Guid webUserId);

    Task<IEnumerable<VendorProduct>> GetVendorProducts(Guid webUserId, Guid? customerId, Guid? siteId, Guid? productId);
}

public interface IWebUserRepository : IRepositoryRead<WebUser, Guid>
{
    Task<IEnumerable<WebUser>> GetWebsiteWebUsersByWebUserIdAsync(Guid webUserId);
}

public interface IWebUserPermissionRepository : IRepositoryRead<WebUserPermission, Guid>
{
    /// <summary>
    /// Null when the web user has no permission record yet; EditWebUserPermissionUnitOfWork then
    /// creates one.
    /// </summary>
    Task<WebUserPermission?> GetByWebUserIdAsync(Guid webUserId);
}
