/*
 * Every repository here except the permission one reads through _appDbContext.VisibleTo, passing
 * the web user id and a selector for the entity's CustomerId. It then stacks optional Where
 * filters and runs one ToListAsync, so each call is a single query. A null scalar argument
 * switches its filter off, because the captured null makes the predicate true for every row. Short
 * methods forward to the fuller ones with nulls. Sites, locations and sub-locations can be
 * narrowed by a list of parent ids, and the audit methods share one date-range query.
 */
using Microsoft.EntityFrameworkCore;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.repository.Repositories;

// Repositories whose rows are seen by web user, through AppDbContext.VisibleTo. An id argument
// narrows to that row when given; a list of parent ids narrows to their children when not empty.

public class AxAssetRepository(AppDbContext context) : AppRepository<AxAsset>(context), IAxAssetRepository
{
    public async Task<IEnumerable<AxAsset>> GetAllByWebUserAsync(Guid webUserId)
    {
        return await _appDbContext.VisibleTo<AxAsset>(webUserId, asset => asset.CustomerId).ToListAsync();
    }

    /// <summary>
    /// Worked case: customerId C with siteId null yields the visible assets of customer C at any
    /// site. With both arguments null, it returns the same rows as GetAllByWebUserAsync.
    /// </summary>
    public async Task<IEnumerable<AxAsset>> GetAllByCustomerSiteWebUserAsync(Guid webUserId, Guid? customerId, Guid? siteId)
    {
        return await _appDbContext.VisibleTo<AxAsset>(webUserId, asset => asset.CustomerId)
            .Where(asset => customerId == null || asset.CustomerId == customerId)
            .Where(asset => siteId == null || asset.SiteId == siteId)
            .ToListAsync();
    }
}

public class CustomerRepository(AppDbContext context) : AppRepository<Customer>(context), ICustomerRepository
{
    /// <summary>
    /// Visibility is decided by the customer's own CustomerId, so a customerId argument only
    /// narrows within the customer rows the web user can already see.
    /// </summary>
    public async Task<IEnumerable<Customer>> GetAllByWebUserAndIdentifierAsync(Guid webUserId, Guid? customerId)
    {
        return await _appDbContext.VisibleTo<Customer>(webUserId, customer => customer.CustomerId)
            .Where(customer => customerId == null || customer.CustomerId == customerId)
            .ToListAsync();
    }
}

public class EngineerRepository(AppDbContext context) : AppRepository<Engineer>(context), IEngineerRepository
{
    /// <summary>
    /// Forwards with a null engineerId, which turns the id filter off. The task is returned as is
    /// rather than awaited.
    /// </summary>
    public Task<IEnumerable<Engineer>> GetAllByWebUserAsync(Guid webUserId)
    {
        return GetAllByWebUserAndIdentifierAsync(webUserId, null);
    }

    /// <summary>
    /// The engineerId filter applies only after the visibility filter, so an id belonging to a
    /// customer the user cannot see gives an empty list, not that engineer.
    /// </summary>
    public async Task<IEnumerable<Engineer>> GetAllByWebUserAndIdentifierAsync(Guid webUserId, Guid? engineerId)
    {
        return await _appDbContext.VisibleTo<Engineer>(webUserId, engineer => engineer.CustomerId)
            .Where(engineer => engineerId == null || engineer.EngineerId == engineerId)
            .ToListAsync();
    }
}

public class TeamRepository(AppDbContext context) : AppRepository<Team>(context), ITeamRepository
{
    public Task<IEnumerable<Team>> GetAllByWebUserAsync(Guid webUserId)
    {
        return GetAllByWebUserAndIdentifierAsync(webUserId, null);
    }

    public async Task<IEnumerable<Team>> GetAllByWebUserAndIdentifierAsync(Guid webUserId, Guid? teamId)
    {
        return await _appDbContext.VisibleTo<Team>(webUserId, team => team.CustomerId)
            .Where(team => teamId == null || team.TeamId == teamId)
            .ToListAsync();
    }
}

public class JobTypeRepository(AppDbContext context) : AppRepository<JobType>(context), IJobTypeRepository
{
    public async Task<IEnumerable<JobType>> GetAllByWebUserAsync(Guid webUserId)
    {
        return await _appDbContext.VisibleTo<JobType>(webUserId, jobType => jobType.CustomerId).ToListAsync();
    }
}

public class SiteRepository(AppDbContext context) : AppRepository<Site>(context), ISiteRepository
{
    public Task<IEnumerable<Site>> GetAllByWebUserAsync(Guid webUserId)
    {
        return GetByCustomerIdsAndSiteIdAsync(webUserId, null, null);
    }

    public async Task<IEnumerable<Site>> GetByCustomerIdsAndSiteIdAsync(Guid webUserId, IList<Guid> customerIds, Guid? siteId)
    {
        // A null list becomes an empty List, so Count and Contains below need no null checks.
        var ids = customerIds?.ToList() ?? new List<Guid>();
        // An empty list means no narrowing, not no rows; without this flag, Contains over no ids
        // would match nothing. Example: [A, B] keeps the visible sites of customers A and B, and
        // [] keeps every visible site. While narrowing, sites with a null CustomerId drop out,
        // because .Value is read only after the null test.
        var narrow = ids.Count > 0;
        return await _appDbContext.VisibleTo<Site>(webUserId, site => site.CustomerId)
            .Where(site => !narrow || (site.CustomerId != null && ids.Contains(site.CustomerId.Value)))
            .Where(site => siteId == null || site.SiteId == siteId)
            .ToListAsync();
    }
}

public class LocationRepository(AppDbContext context) : AppRepository<Location>(context), ILocationRepository
{
    public Task<IEnumerable<Location>> GetAllByWebUserAsync(Guid webUserId)
    {
        return GetBySiteIdsAsync(webUserId, null, null);
    }

    /// <summary>
    /// Same scheme one level down: siteIds narrow locations by their nullable SiteId, and
    /// locationId then picks one location among those left.
    /// </summary>
    public async Task<IEnumerable<Location>> GetBySiteIdsAsync(Guid webUserId, IList<Guid> siteIds, Guid? locationId)
    {
        var ids = siteIds?.ToList() ?? new List<Guid>();
        var narrow = ids.Count > 0;
        return await _appDbContext.VisibleTo<Location>(webUserId, location => location.CustomerId)
            .Where(location => !narrow || (location.SiteId != null && ids.Contains(location.SiteId.Value)))
            .Where(location => locationId == null || location.LocationId == locationId)
            .ToListAsync();
    }
}

public class SubLocationRepository(AppDbContext context) : AppRepository<SubLocation>(context), ISubLocationRepository
{
    public Task<IEnumerable<SubLocation>> GetAllByWebUserAsync(Guid webUserId)
    {
        return GetByLocationIdsAsync(webUserId, null, null);
    }

    /// <summary>
    /// Third level: locationIds narrow by LocationId, while visibility still comes from the
    /// sub-location's own CustomerId, not its parent's.
    /// </summary>
    public async Task<IEnumerable<SubLocation>> GetByLocationIdsAsync(Guid webUserId, IList<Guid> locationIds, Guid? subLocationId)
    {
        var ids = locationIds?.ToList() ?? new List<Guid>();
        var narrow = ids.Count > 0;
        return await _appDbContext.VisibleTo<SubLocation>(webUserId, subLocation => subLocation.CustomerId)
            .Where(subLocation => !narrow || (subLocation.LocationId != null && ids.Contains(subLocation.LocationId.Value)))
            .Where(subLocation => subLocationId == null || subLocation.SubLocationId == subLocationId)
            .ToListAsync();
    }
}

public class ProductRepository(AppDbContext context) : AppRepository<Product>(context), IProductRepository
{
    /// <summary>
    /// Five independent optional filters joined by AND, each dropped when its argument is null. All
    /// nulls return every visible product; a quoteLineId alone returns the visible products on that
    /// quote line.
    /// </summary>
    public async Task<IEnumerable<Product>> GetProducts(Guid webUserId, Guid? customerId, Guid? siteId, Guid? jobInvoiceLineId, Guid? quoteLineId, Guid? invoiceLineId)
    {
        return await _appDbContext.VisibleTo<Product>(webUserId, product => product.CustomerId)
            .Where(product => customerId == null || product.CustomerId == customerId)
            .Where(product => siteId == null || product.SiteId == siteId)
            .Where(product => jobInvoiceLineId == null || product.JobInvoiceLineId == jobInvoiceLineId)
            .Where(product => quoteLineId == null || product.QuoteLineId == quoteLineId)
            .Where(product => invoiceLineId == null || product.InvoiceLineId == invoiceLineId)
            .ToListAsync();
    }
}

public class QxFormRepository(AppDbContext context) : AppRepository<QxForm>(context), IQxFormRepository
{
    public Task<IEnumerable<QxForm>> GetAllByWebUserAsync(Guid webUserId)
    {
        return GetAllByCustomerSiteWebUserAsync(webUserId, null, null);
    }

    public async Task<IEnumerable<QxForm>> GetAllByCustomerSiteWebUserAsync(Guid webUserId, Guid? customerId, Guid? siteId)
    {
        return await _appDbContext.VisibleTo<QxForm>(webUserId, form => form.CustomerId)
            .Where(form => customerId == null || form.CustomerId == customerId)
            .Where(form => siteId == null || form.SiteId == siteId)
            .ToListAsync();
    }
}

public class QxAuditRepository(AppDbContext context) : AppRepository<QxAudit>(context), IQxAuditRepository
{
    /// <summary>
    /// All visible audits in the range, whatever they are attached to; the job, asset and ad-hoc
    /// lists below are subsets of this one.
    /// </summary>
    public async Task<IEnumerable<QxAudit>> GetAuditsByStartDateEndDateAsync(Guid webUserId, DateTime startDate, DateTime endDate)
    {
        return await InRange(webUserId, startDate, endDate).ToListAsync();
    }

    /// <summary>
    /// An audit with both a JobId and an AxAssetId appears in this list and in the asset list, but
    /// never in the ad-hoc one.
    /// </summary>
    public async Task<IEnumerable<QxAudit>> GetJobAuditsByStartDateEndDateAsync(Guid webUserId, DateTime startDate, DateTime endDate)
    {
        return await InRange(webUserId, startDate, endDate).Where(audit => audit.JobId != null).ToListAsync();
    }

    public async Task<IEnumerable<QxAudit>> GetAssetAuditsByStartDateEndDateAsync(Guid webUserId, DateTime startDate, DateTime endDate)
    {
        return await InRange(webUserId, startDate, endDate).Where(audit => audit.AxAssetId != null).ToListAsync();
    }

    /// <summary>
    /// Ad-hoc means attached to neither a job nor an asset. Together with the two lists above, this
    /// covers every audit the range returns.
    /// </summary>
    public async Task<IEnumerable<QxAudit>> GetAdHocAuditsByStartDateEndDateAsync(Guid webUserId, DateTime startDate, DateTime endDate)
    {
        return await InRange(webUserId, startDate, endDate).Where(audit => audit.JobId == null && audit.AxAssetId == null).ToListAsync();
    }

    /// <summary>
    /// Returns an unexecuted IQueryable, so each caller's extra Where becomes part of the same SQL
    /// query. Both ends are inclusive: with start equal to end, only audits dated at exactly that
    /// instant match.
    /// </summary>
    private IQueryable<QxAudit> InRange(Guid webUserId, DateTime startDate, DateTime endDate)
    {
        return _appDbContext.VisibleTo<QxAudit>(webUserId, audit => audit.CustomerId)
            .Where(audit => audit.AuditDate >= startDate && audit.AuditDate <= endDate);
    }
}

public class VendorRepository(AppDbContext context) : AppRepository<Vendor>(context), IVendorRepository
{
    public async Task<IEnumerable<Vendor>> GetVendors(Guid webUserId)
    {
        return await _appDbContext.VisibleTo<Vendor>(webUserId, vendor => vendor.CustomerId).ToListAsync();
    }

    /// <summary>
    /// Vendor products are checked against their own CustomerId, not through the vendor rows, and
    /// the three optional filters combine with AND.
    /// </summary>
    public async Task<IEnumerable<VendorProduct>> GetVendorProducts(Guid webUserId, Guid? customerId, Guid? siteId, Guid? productId)
    {
        return await _appDbContext.VisibleTo<VendorProduct>(webUserId, vendorProduct => vendorProduct.CustomerId)
            .Where(vendorProduct => customerId == null || vendorProduct.CustomerId == customerId)
            .Where(vendorProduct => siteId == null || vendorProduct.SiteId == siteId)
            .Where(vendorProduct => productId == null || vendorProduct.ProductId == productId)
            .ToListAsync();
    }
}

public class WebUserRepository(AppDbContext context) : AppRepository<WebUser>(context), IWebUserRepository
{
    public async Task<IEnumerable<WebUser>> GetWebsiteWebUsersByWebUserIdAsync(Guid webUserId)
    {
        return await _appDbContext.VisibleTo<WebUser>(webUserId, webUser => webUser.CustomerId).ToListAsync();
    }
}

public class WebUserPermissionRepository(AppDbContext context) : AppRepository<WebUserPermission>(context), IWebUserPermissionRepository
{
    /// <summary>
    /// Looks the record up through the inherited GetByIdAsync, using the web user id as its key,
    /// with no VisibleTo filter.
    /// </summary>
    public Task<WebUserPermission?> GetByWebUserIdAsync(Guid webUserId)
    {
        return GetByIdAsync(webUserId);
    }
}
