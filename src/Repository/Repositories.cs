/*
 * Defines the base class for the application's repositories, which keeps the typed AppDbContext,
 * and declares the concrete repositories. Most add nothing to the inherited reads and exist to
 * bind an entity to its interface. Contracts, SLAs and web reports add filtered queries that load
 * their results into lists.
 */
using core.repositories;
using Microsoft.EntityFrameworkCore;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.repository.Repositories;

/// <summary>
/// Base of the application's repositories: the generic reads over the application's context.
/// </summary>
public abstract class AppRepository<TEntity> : RepositoryRead<TEntity, Guid> where TEntity : class
{
    /// <summary>
    /// Held as AppDbContext so derived repositories can call its own members, as JobRepository does
    /// with VisibleTo.
    /// </summary>
    protected readonly AppDbContext _appDbContext;

    /// <summary>
    /// The same context goes to the base, so inherited reads and this field work on one context.
    /// </summary>
    protected AppRepository(AppDbContext appDbContext) : base(appDbContext)
    {
        _appDbContext = appDbContext;
    }
}

/// <summary>
/// The repositories from here through TimesheetTypeRepository declare no members of their own.
/// </summary>
public class AxAssetStatusRepository(AppDbContext context) : AppRepository<AxAssetStatus>(context), IAxAssetStatusRepository;

public class AxPartRepository(AppDbContext context) : AppRepository<AxPart>(context), IAxPartRepository;

public class CrmContactRepository(AppDbContext context) : AppRepository<CrmContact>(context), ICrmContactRepository;

public class ExpenseTypeRepository(AppDbContext context) : AppRepository<ExpenseType>(context), IExpenseTypeRepository;

public class InvoiceLineTypeRepository(AppDbContext context) : AppRepository<InvoiceLineType>(context), IInvoiceLineTypeRepository;

public class JobAreaRepository(AppDbContext context) : AppRepository<JobArea>(context), IJobAreaRepository;

public class JobCategoryRepository(AppDbContext context) : AppRepository<JobCategory>(context), IJobCategoryRepository;

public class JobIssueRepository(AppDbContext context) : AppRepository<JobIssue>(context), IJobIssueRepository;

public class JobNoteTypeRepository(AppDbContext context) : AppRepository<JobNoteType>(context), IJobNoteTypeRepository;

public class JobStatusRepository(AppDbContext context) : AppRepository<JobStatus>(context), IJobStatusRepository;

public class MediaRepository(AppDbContext context) : AppRepository<MediaItem>(context), IMediaRepository;

public class MproDefRepository(AppDbContext context) : AppRepository<MproDef>(context), IMproDefRepository;

public class PartStatusRepository(AppDbContext context) : AppRepository<PartStatus>(context), IPartStatusRepository;

public class PdaUserRepository(AppDbContext context) : AppRepository<PdaUser>(context), IPdaUserRepository;

public class PermissionAssetGroupRepository(AppDbContext context) : AppRepository<PermissionAssetGroup>(context), IPermissionAssetGroupRepository;

public class PermissionCrmContactGroupRepository(AppDbContext context) : AppRepository<PermissionCrmContactGroup>(context), IPermissionCrmContactGroupRepository;

public class PermissionJobGroupRepository(AppDbContext context) : AppRepository<PermissionJobGroup>(context), IPermissionJobGroupRepository;

public class PermissionSystemGroupRepository(AppDbContext context) : AppRepository<PermissionSystemGroup>(context), IPermissionSystemGroupRepository;

public class QxQuestionTypeRepository(AppDbContext context) : AppRepository<QxQuestionType>(context), IQxQuestionTypeRepository;

public class TaskCategoryRepository(AppDbContext context) : AppRepository<TaskCategory>(context), ITaskCategoryRepository;

public class TimesheetTypeRepository(AppDbContext context) : AppRepository<TimesheetType>(context), ITimesheetTypeRepository;

public class ContractRepository(AppDbContext context) : AppRepository<Contract>(context), IContractRepository
{
    public async Task<IEnumerable<Contract>> GetByCustomerIdsAsync(IList<Guid> customerIds)
    {
        // A null list is treated as empty and returns no contracts. The list is copied so Contains
        // can be translated into the query. With ids [a, b], only contracts whose CustomerId is a
        // or b are returned, and a contract with no customer never matches.
        var ids = customerIds?.ToList() ?? new List<Guid>();
        return await Set.Where(contract => contract.CustomerId != null && ids.Contains(contract.CustomerId.Value)).ToListAsync();
    }
}

public class SlaRepository(AppDbContext context) : AppRepository<SLA>(context), ISlaRepository
{
    public async Task<IEnumerable<SLA>> GetByContractIdsAsync(IList<Guid> contractIds)
    {
        // Same rule as for contracts: a null list returns nothing, and an SLA with no ContractId
        // never matches.
        var ids = contractIds?.ToList() ?? new List<Guid>();
        return await Set.Where(sla => sla.ContractId != null && ids.Contains(sla.ContractId.Value)).ToListAsync();
    }
}

public class WebReportRepository(AppDbContext context) : AppRepository<WebReport>(context), IWebReportRepository
{
    public async Task<IEnumerable<WebReport>> GetFilteredWebReportsAsync(bool? enabled, bool? useForJobCompletion)
    {
        // A null flag adds no condition. For example, enabled true and useForJobCompletion null
        // return every enabled report, and both null return all reports.
        return await Set
            .Where(report => enabled == null || report.Enabled == enabled)
            .Where(report => useForJobCompletion == null || report.UseForJobCompletion == useForJobCompletion)
            .ToListAsync();
    }
}
