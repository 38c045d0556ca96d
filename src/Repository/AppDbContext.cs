/*
 * Entity Framework context for the application's tables, with one set per entity type. VisibleTo
 * builds per-user row filters. The caller passes a selector for an entity's customer column, and
 * this method turns it into a query. The query keeps only the rows that the web user's customer
 * may see. The filter and its web-user lookup stay as expressions, so they run in the database as
 * one query.
 */
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using mellevan.web.shared.repository.Models;

namespace mellevan.web.shared.repository;

/// <summary>
/// The application's database: one set per entity. The schema is created at start.
/// </summary>
public class AppDbContext : DbContext
{
    public AppDbContext(DbContextOptions<AppDbContext> options) : base(options)
    {
    }

    /// <summary>
    /// Each property calls Set&lt;T&gt;() every time it is read; it returns the context's set for
    /// that entity type, so the property holds no state of its own.
    /// </summary>
    public DbSet<AxAsset> AxAssets => Set<AxAsset>();
    public DbSet<AxAssetStatus> AxAssetStatuses => Set<AxAssetStatus>();
    public DbSet<AxPart> AxParts => Set<AxPart>();
    public DbSet<Contract> Contracts => Set<Contract>();
    public DbSet<CrmContact> CrmContacts => Set<CrmContact>();
    public DbSet<Customer> Customers => Set<Customer>();
    public DbSet<DocStoreCategory> DocStoreCategories => Set<DocStoreCategory>();
    public DbSet<Engineer> Engineers => Set<Engineer>();
    public DbSet<ExpenseType> ExpenseTypes => Set<ExpenseType>();
    public DbSet<InvoiceLineType> InvoiceLineTypes => Set<InvoiceLineType>();
    public DbSet<Job> Jobs => Set<Job>();
    public DbSet<JobArea> JobAreas => Set<JobArea>();
    public DbSet<JobCategory> JobCategories => Set<JobCategory>();
    public DbSet<JobIssue> JobIssues => Set<JobIssue>();
    public DbSet<JobNoteType> JobNoteTypes => Set<JobNoteType>();
    public DbSet<JobStatus> JobStatuses => Set<JobStatus>();
    public DbSet<JobType> JobTypes => Set<JobType>();
    public DbSet<LanguageResource> LanguageResources => Set<LanguageResource>();
    public DbSet<Location> Locations => Set<Location>();
    /// <summary>
    /// The property name differs from the entity name; queries use Media.
    /// </summary>
    public DbSet<MediaItem> Media => Set<MediaItem>();
    public DbSet<MproDef> MproDefs => Set<MproDef>();
    public DbSet<PartStatus> PartStatuses => Set<PartStatus>();
    public DbSet<PdaUser> PdaUsers => Set<PdaUser>();
    public DbSet<PermissionAssetGroup> PermissionAssetGroups => Set<PermissionAssetGroup>();
    public DbSet<PermissionCrmContactGroup> PermissionCrmContactGroups => Set<PermissionCrmContactGroup>();
    public DbSet<PermissionGroup> PermissionGroups => Set<PermissionGroup>();
    public DbSet<PermissionGroupRole> PermissionGroupRoles => Set<PermissionGroupRole>();
    public DbSet<PermissionJobGroup> PermissionJobGroups => Set<PermissionJobGroup>();
    public DbSet<PermissionSystemGroup> PermissionSystemGroups => Set<PermissionSystemGroup>();
    public DbSet<Product> Products => Set<Product>();
    public DbSet<QxAudit> QxAudits => Set<QxAudit>();
    public DbSet<QxForm> QxForms => Set<QxForm>();
    public DbSet<QxQuestionType> QxQuestionTypes => Set<QxQuestionType>();
    public DbSet<Site> Sites => Set<Site>();
    public DbSet<SLA> Slas => Set<SLA>();
    public DbSet<SubLocation> SubLocations => Set<SubLocation>();
    public DbSet<TaskCategory> TaskCategories => Set<TaskCategory>();
    public DbSet<Team> Teams => Set<Team>();
    public DbSet<TimesheetType> TimesheetTypes => Set<TimesheetType>();
    public DbSet<Vendor> Vendors => Set<Vendor>();
    public DbSet<VendorProduct> VendorProducts => Set<VendorProduct>();
    public DbSet<WebReport> WebReports => Set<WebReport>();
    public DbSet<WebUser> WebUsers => Set<WebUser>();
    public DbSet<WebUserPermission> WebUserPermissions => Set<WebUserPermission>();
    public DbSet<NavigationItem> NavigationItems => Set<NavigationItem>();
    public DbSet<UserPermissionConfig> UserPermissionConfigs => Set<UserPermissionConfig>();

    /// <summary>
    /// The visibility rule: a row linked to a customer is visible to a web user whose CustomerId is
    /// empty or the same; a row linked to no customer is visible to any existing web user; an
    /// unknown web user sees nothing.
    /// </summary>
    public IQueryable<TEntity> VisibleTo<TEntity>(Guid webUserId, Expression<Func<TEntity, Guid?>> customerOf) where TEntity : class
    {
        // Not run here; it is embedded in the predicate as a subquery, so no separate round trip
        // loads the web user.
        var webUsers = WebUsers.Where(webUser => webUser.WebUserId == webUserId);
        // The rule is written against a bare Guid? so that any entity can use it. Example: a user
        // with customer A sees rows with A or null and not B. A user with a null customer sees A,
        // B and null. An id with no WebUser row makes Any false for every row.
        Expression<Func<Guid?, bool>> rule = customerId =>
            webUsers.Any(webUser => webUser.CustomerId == null || customerId == null || customerId == webUser.CustomerId);
        // Replaces the rule's customerId parameter with the selector's body, so with customerOf =
        // s => s.CustomerId, customerId == null becomes s.CustomerId == null.
        var body = ReplacingExpressionVisitor.Replace(rule.Parameters[0], customerOf.Body, rule.Body);
        // Rebuilds the lambda around the selector's own parameter, so the rewritten body refers to
        // a parameter that the predicate actually declares.
        return Set<TEntity>().Where(Expression.Lambda<Func<TEntity, bool>>(body, customerOf.Parameters));
    }
}
