/*
 * Checks the visibility rule that web-user lookups apply, as the tests expect it. A user tied to a
 * customer sees that customer's rows and rows with no customer. A user with no customer can see
 * any customer's rows, and an unknown user id sees nothing. Most tests seed rows for two fresh
 * customers, call a contract as the user of customer A or as the staff user, and compare the names
 * that come back. Many lookups also take optional ids (site, team, location, product, quote line)
 * that narrow the result. Because the database is shared across the class, tests check only their
 * own rows or customers.
 */
using mellevan.web.shared.contracts.models.AxAssets;
using mellevan.web.shared.contracts.models.Customers;
using mellevan.web.shared.contracts.models.Engineers;
using mellevan.web.shared.contracts.models.JobTypes;
using mellevan.web.shared.contracts.models.Locations;
using mellevan.web.shared.contracts.models.Products;
using mellevan.web.shared.contracts.models.QxAudits;
using mellevan.web.shared.contracts.models.QxForms;
using mellevan.web.shared.contracts.models.Settings;
using mellevan.web.shared.contracts.models.Sites;
using mellevan.web.shared.contracts.models.SubLocations;
using mellevan.web.shared.contracts.models.Teams;
using mellevan.web.shared.contracts.models.Vendors;
using mellevan.web.shared.contracts.models.WebUsers;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Models;
using Xunit;

namespace mellevan.web.shared.contracts.Tests;

/// <summary>
/// Lookups by web user. Each test seeds rows of customer A, of customer B and of no customer, and
/// asks as a web user of customer A unless it says otherwise.
/// </summary>
public class WebUserLookupTests : IClassFixture<ServerFixture>
{
    private readonly ServerFixture _server;
    private readonly Guid _customerA = Guid.NewGuid(), _customerB = Guid.NewGuid();
    /// <summary>
    /// _userOfA belongs to customer A, and the staff user has no CustomerId. Both users and both
    /// customer ids are recreated for each test instance, so no test sees another test's customers.
    /// </summary>
    private readonly Guid _userOfA = Guid.NewGuid(), _staffUser = Guid.NewGuid();

    public WebUserLookupTests(ServerFixture server)
    {
        _server = server;
        // Runs before every test, because xUnit builds a new instance of the class per test while
        // the fixture and its database are shared.
        _server.Seed(
            new WebUser { WebUserId = _userOfA, Name = "user of A", CustomerId = _customerA, Culture = "en-GB" },
            new WebUser { WebUserId = _staffUser, Name = "staff", Culture = "en-GB" });
    }

    /// <summary>
    /// Sorting makes the assertions independent of the order in which the server returns rows.
    /// </summary>
    private static string[] Sorted(IEnumerable<string> names) => names.OrderBy(name => name).ToArray();

    [Fact]
    public async Task VisibilityRuleCoversCustomerStaffAndUnknownUsers()
    {
        _server.Seed(
            new Site { SiteId = Guid.NewGuid(), Name = "A", CustomerId = _customerA },
            new Site { SiteId = Guid.NewGuid(), Name = "B", CustomerId = _customerB },
            new Site { SiteId = Guid.NewGuid(), Name = "none" });
        // Names below keeps only sites of this test's two customers or with no customer, dropping
        // other tests' sites the staff user would also see. For example, a staff reply of A, B,
        // none and a site of another test's customer becomes ["A", "B", "none"].
        var client = _server.Client<ISiteServiceContract>();
        // An empty list crosses the wire as no list at all.
        async Task<string[]> Names(Guid webUserId) => Sorted(((await client.GetAllByWebUserAsync(new SiteGetAllRequestModel { WebUserId = webUserId })).Sites ?? [])
            .Where(site => site.CustomerId == null || site.CustomerId == _customerA || site.CustomerId == _customerB).Select(site => site.Name));

        // The user of customer A gets its own site and the customer-less one, but not B's.
        Assert.Equal(new[] { "A", "none" }, await Names(_userOfA));
        // The staff user, having no customer, is expected to see B's site as well.
        Assert.Contains("B", await Names(_staffUser));
        // An id with no web user behind it gets nothing, not even the customer-less site.
        Assert.Empty(await Names(Guid.NewGuid()));
    }

    [Fact]
    public async Task AssetsByUserAndByCustomerSite()
    {
        Guid siteA = Guid.NewGuid(), otherSiteA = Guid.NewGuid();
        _server.Seed(
            new AxAsset { AxAssetId = Guid.NewGuid(), Name = "A1", CustomerId = _customerA, SiteId = siteA },
            new AxAsset { AxAssetId = Guid.NewGuid(), Name = "A2", CustomerId = _customerA, SiteId = otherSiteA },
            new AxAsset { AxAssetId = Guid.NewGuid(), Name = "B", CustomerId = _customerB });
        var client = _server.Client<IAxAssetServiceContract>();

        // By user, both of customer A's assets come back whatever their site, and B's asset does
        // not.
        var byUser = await client.GetAxAssetsByWebUserAsync(new AxAssetByWebUserRequestModel { WebUserId = _userOfA });
        Assert.Equal(new[] { "A1", "A2" }, Sorted(byUser.AxAssets.Select(asset => asset.Name)));
        // The staff user names the customer and site; only the asset at that site is expected, so
        // A2 at A's other site is left out.
        var bySite = await client.GetAxAssetsByCustomerSiteWebUserAsync(new AxAssetByCustomerSiteWebUserRequestModel { WebUserId = _staffUser, CustomerId = _customerA, SiteId = siteA });
        Assert.Equal(new[] { "A1" }, bySite.AxAssets.Select(asset => asset.Name));
    }

    [Fact]
    public async Task CustomersOptionallyOne()
    {
        _server.Seed(new Customer { CustomerId = _customerA, Name = "A" }, new Customer { CustomerId = _customerB, Name = "B" });
        var client = _server.Client<ICustomerServiceContract>();

        // Equal, not Contains: a customer's user sees only its own customer, even though B exists.
        Assert.Equal(new[] { "A" }, (await client.GetCustomers(new CustomerRequestModel { WebUserId = _userOfA })).Customers.Select(customer => customer.Name));
        // The staff user picks a customer, and CustomerId narrows the reply to that one.
        Assert.Equal(new[] { "B" }, (await client.GetCustomers(new CustomerRequestModel { WebUserId = _staffUser, CustomerId = _customerB })).Customers.Select(customer => customer.Name));
    }

    [Fact]
    public async Task EngineersWithParkEntryOnlyForPermittedUser()
    {
        Guid engineerA = Guid.NewGuid(), groupId = Guid.NewGuid(), parkUser = Guid.NewGuid();
        _server.Seed(
            new Engineer { EngineerId = engineerA, EngineerName = "A", CustomerId = _customerA },
            new Engineer { EngineerId = Guid.NewGuid(), EngineerName = "A2", CustomerId = _customerA },
            new Engineer { EngineerId = Guid.NewGuid(), EngineerName = "B", CustomerId = _customerB },
            new WebUser { WebUserId = parkUser, Name = "parker" },
            new PermissionGroup { PermissionGroupId = groupId, Name = "park", Roles = { new PermissionGroupRole { PermissionGroupRoleId = Guid.NewGuid(), Role = "System.IsParkUserEnabled" } } },
            new WebUserPermission { WebUserId = parkUser, Name = "parker", PermissionGroupId = groupId },
            new LanguageResource { LanguageResourceId = Guid.NewGuid(), Name = "page.job.advancedEditor.parkUserLabel", Culture = "fr-FR", Text = "Parking" });
        // Both calls send this same request naming the user of A. Only the signed-in header user
        // and culture differ, so the park entry depends on who calls, not on the request's
        // WebUserId.
        var request = new EngineerRequestModel { WebUserId = _userOfA, EngineerId = engineerA };

        var withoutPark = await _server.Client<IEngineerServiceContract>(_userOfA).GetAllByWebUserAsync(request);
        // EngineerId narrows the list to engineer A; without the System.IsParkUserEnabled role,
        // nothing is added.
        Assert.Equal(new[] { "A" }, withoutPark.Engineers.Select(engineer => engineer.EngineerName));
        var withPark = await _server.Client<IEngineerServiceContract>(parkUser, "fr-FR").GetAllByWebUserAsync(request);
        // With that role, an extra entry follows the engineers. Its name is the fr-FR text of the
        // park label resource, chosen by the header culture.
        Assert.Equal(new[] { "A", "Parking" }, withPark.Engineers.Select(engineer => engineer.EngineerName));
        // The appended entry stands for no engineer row, so its id is the empty Guid.
        Assert.Equal(Guid.Empty, withPark.Engineers.Last().EngineerId);
    }

    [Fact]
    public async Task TeamsOptionallyOne()
    {
        var teamA = Guid.NewGuid();
        _server.Seed(
            new Team { TeamId = teamA, TeamName = "A", CustomerId = _customerA },
            new Team { TeamId = Guid.NewGuid(), TeamName = "A2", CustomerId = _customerA },
            new Team { TeamId = Guid.NewGuid(), TeamName = "B", CustomerId = _customerB });
        var client = _server.Client<ITeamServiceContract>();

        // Without TeamId, all of customer A's teams come back and B's does not.
        Assert.Equal(new[] { "A", "A2" }, Sorted((await client.GetAllByWebUserAsync(new TeamRequestModel { WebUserId = _userOfA })).Teams.Select(team => team.TeamName)));
        // TeamId narrows the reply to that one team.
        Assert.Equal(new[] { "A" }, (await client.GetAllByWebUserAsync(new TeamRequestModel { WebUserId = _userOfA, TeamId = teamA })).Teams.Select(team => team.TeamName));
    }

    [Fact]
    public async Task JobTypes()
    {
        _server.Seed(new JobType { JobTypeId = Guid.NewGuid(), Name = "A", CustomerId = _customerA }, new JobType { JobTypeId = Guid.NewGuid(), Name = "B", CustomerId = _customerB });
        var response = await _server.Client<IJobTypeServiceContract>().GetJobTypes(new JobTypeRequestModel { WebUserId = _userOfA });
        // Checks only these two types, so any other rows in the reply are ignored.
        Assert.Contains(response.JobTypes, type => type.Name == "A");
        Assert.DoesNotContain(response.JobTypes, type => type.Name == "B");
    }

    [Fact]
    public async Task SitesCascadeFromCustomers()
    {
        var siteA = Guid.NewGuid();
        _server.Seed(
            new Site { SiteId = siteA, Name = "A", CustomerId = _customerA },
            new Site { SiteId = Guid.NewGuid(), Name = "A2", CustomerId = _customerA },
            new Site { SiteId = Guid.NewGuid(), Name = "B", CustomerId = _customerB });
        var client = _server.Client<ISiteServiceContract>();

        // The staff user asks for customer B and gets only B's site, none of A's two.
        var ofB = await client.GetCascadingSites(new SiteGetCascadingRequestModel { WebUserId = _staffUser, CustomerIds = { _customerB } });
        Assert.Equal(new[] { "B" }, ofB.Sites.Select(site => site.Name));
        // For the user of A, a SiteId inside the cascade narrows to that one site.
        var one = await client.GetCascadingSites(new SiteGetCascadingRequestModel { WebUserId = _userOfA, CustomerIds = { _customerA }, SiteId = siteA });
        Assert.Equal(new[] { "A" }, one.Sites.Select(site => site.Name));
    }

    [Fact]
    public async Task LocationsAllAndCascadingFromSites()
    {
        Guid siteA = Guid.NewGuid(), locationA = Guid.NewGuid();
        _server.Seed(
            new Location { LocationId = locationA, Name = "A", SiteId = siteA, CustomerId = _customerA },
            new Location { LocationId = Guid.NewGuid(), Name = "A2", SiteId = siteA, CustomerId = _customerA },
            new Location { LocationId = Guid.NewGuid(), Name = "A3", SiteId = Guid.NewGuid(), CustomerId = _customerA },
            new Location { LocationId = Guid.NewGuid(), Name = "B", CustomerId = _customerB });
        var client = _server.Client<ILocationServiceContract>();

        // All three of A's locations across both sites; B's location belongs to the other
        // customer.
        var all = await client.GetAllByWebUserAsync(new LocationGetAllRequestModel { WebUserId = _userOfA });
        Assert.Equal(new[] { "A", "A2", "A3" }, Sorted(all.Locations.Select(location => location.Name)));
        // Cascading from siteA drops A3, which lies at another site.
        var ofSite = await client.GetCascadingAsync(new LocationGetCascadingRequestModel { WebUserId = _userOfA, SiteIds = { siteA } });
        Assert.Equal(new[] { "A", "A2" }, Sorted(ofSite.Locations.Select(location => location.Name)));
        // LocationId then narrows within the cascade to location A.
        var one = await client.GetCascadingAsync(new LocationGetCascadingRequestModel { WebUserId = _userOfA, SiteIds = { siteA }, LocationId = locationA });
        Assert.Equal(new[] { "A" }, one.Locations.Select(location => location.Name));
    }

    [Fact]
    public async Task SubLocationsAllAndCascadingFromLocations()
    {
        Guid locationA = Guid.NewGuid(), subLocationA = Guid.NewGuid();
        _server.Seed(
            new SubLocation { SubLocationId = subLocationA, Name = "A", LocationId = locationA, CustomerId = _customerA },
            new SubLocation { SubLocationId = Guid.NewGuid(), Name = "A2", LocationId = locationA, CustomerId = _customerA },
            new SubLocation { SubLocationId = Guid.NewGuid(), Name = "A3", LocationId = Guid.NewGuid(), CustomerId = _customerA },
            new SubLocation { SubLocationId = Guid.NewGuid(), Name = "B", CustomerId = _customerB });
        var client = _server.Client<ISubLocationServiceContract>();

        // Mirrors the location test one level down: all of A's, then those under locationA, then
        // the single one.
        var all = await client.GetAllByWebUserAsync(new SubLocationGetAllRequestModel { WebUserId = _userOfA });
        Assert.Equal(new[] { "A", "A2", "A3" }, Sorted(all.SubLocations.Select(subLocation => subLocation.Name)));
        var ofLocation = await client.GetCascadingAsync(new SubLocationCascadingRequestModel { WebUserId = _userOfA, LocationIds = { locationA } });
        Assert.Equal(new[] { "A", "A2" }, Sorted(ofLocation.SubLocations.Select(subLocation => subLocation.Name)));
        var one = await client.GetCascadingAsync(new SubLocationCascadingRequestModel { WebUserId = _userOfA, LocationIds = { locationA }, SubLocationId = subLocationA });
        Assert.Equal(new[] { "A" }, one.SubLocations.Select(subLocation => subLocation.Name));
    }

    [Fact]
    public async Task ProductsNarrowByEachId()
    {
        Guid siteA = Guid.NewGuid(), quoteLine = Guid.NewGuid();
        _server.Seed(
            new Product { ProductId = Guid.NewGuid(), Name = "A", CustomerId = _customerA, SiteId = siteA, QuoteLineId = quoteLine },
            new Product { ProductId = Guid.NewGuid(), Name = "A2", CustomerId = _customerA, SiteId = siteA },
            new Product { ProductId = Guid.NewGuid(), Name = "A3", CustomerId = _customerA },
            new Product { ProductId = Guid.NewGuid(), Name = "B", CustomerId = _customerB, SiteId = siteA });
        var client = _server.Client<IProductServiceContract>();

        // B's product is also at siteA but belongs to customer B, so the site filter still applies
        // within the user's customer. A3 has no site and is dropped.
        var ofSite = await client.GetProducts(new ProductRequestModel { WebUserId = _userOfA, SiteId = siteA });
        Assert.Equal(new[] { "A", "A2" }, Sorted(ofSite.Products.Select(product => product.Name)));
        // The staff user gives the customer and quote line; only A carries that quote line.
        var ofQuoteLine = await client.GetProducts(new ProductRequestModel { WebUserId = _staffUser, CustomerId = _customerA, QuoteLineId = quoteLine });
        Assert.Equal(new[] { "A" }, ofQuoteLine.Products.Select(product => product.Name));
    }

    [Fact]
    public async Task QxFormsByUserAndByCustomerSite()
    {
        var siteA = Guid.NewGuid();
        _server.Seed(
            new QxForm { QxFormId = Guid.NewGuid(), Name = "A", CustomerId = _customerA, SiteId = siteA },
            new QxForm { QxFormId = Guid.NewGuid(), Name = "A2", CustomerId = _customerA },
            new QxForm { QxFormId = Guid.NewGuid(), Name = "B", CustomerId = _customerB, SiteId = siteA });
        var client = _server.Client<IQxFormServiceContract>();

        // Both of A's forms come back, with or without a site.
        var byUser = await client.GetQxFormByWebUserAsync(new QxFormByWebUserRequestModel { WebUserId = _userOfA });
        Assert.Equal(new[] { "A", "A2" }, Sorted(byUser.QxForms.Select(form => form.Name)));
        // Customer B with siteA picks only B's form, although A's form A shares the site.
        var bySite = await client.GetQxFormByCustomerSiteWebUserAsync(new QxFormByCustomerSiteWebUserRequestModel { WebUserId = _staffUser, CustomerId = _customerB, SiteId = siteA });
        Assert.Equal(new[] { "B" }, bySite.QxForms.Select(form => form.Name));
    }

    [Fact]
    public async Task QxAuditsByKindWithinDateRange()
    {
        var day = new DateTime(2030, 5, 1, 0, 0, 0, DateTimeKind.Utc);
        // The first four audits fall within hours of the chosen day; "late" lies three days later,
        // outside the one-day window set below.
        _server.Seed(
            new QxAudit { QxAuditId = Guid.NewGuid(), Name = "job", AuditDate = day.AddHours(1), CustomerId = _customerA, JobId = Guid.NewGuid() },
            new QxAudit { QxAuditId = Guid.NewGuid(), Name = "asset", AuditDate = day.AddHours(2), CustomerId = _customerA, AxAssetId = Guid.NewGuid() },
            new QxAudit { QxAuditId = Guid.NewGuid(), Name = "adhoc", AuditDate = day.AddHours(3), CustomerId = _customerA },
            new QxAudit { QxAuditId = Guid.NewGuid(), Name = "late", AuditDate = day.AddDays(3), CustomerId = _customerA },
            new QxAudit { QxAuditId = Guid.NewGuid(), Name = "B", AuditDate = day.AddHours(4), CustomerId = _customerB });
        var client = _server.Client<IQxAuditServiceContract>();
        DateTime start = day, end = day.AddDays(1);

        var all = await client.GetAllByWebUserAsync(new QxAuditRequestModel { WebUserId = _userOfA, StartDate = start, EndDate = end });
        // "late" falls outside the window and "B" belongs to customer B, so the three kinds
        // remain.
        Assert.Equal(new[] { "adhoc", "asset", "job" }, Sorted(all.QxAudits.Select(audit => audit.Name)));
        var jobs = await client.GetJobAuditsByWebUserAsync(new JobAuditRequestModel { WebUserId = _userOfA, StartDate = start, EndDate = end });
        // A job audit is the one carrying a JobId.
        Assert.Equal(new[] { "job" }, jobs.JobAudits.Select(audit => audit.Name));
        var assets = await client.GetAssetAuditsByWebUserAsync(new AssetAuditRequestModel { WebUserId = _userOfA, StartDate = start, EndDate = end });
        // An asset audit is the one carrying an AxAssetId.
        Assert.Equal(new[] { "asset" }, assets.AssetAudits.Select(audit => audit.Name));
        var adHoc = await client.GetAdHocAuditsByWebUserAsync(new AdHocAuditRequestModel { WebUserId = _userOfA, StartDate = start, EndDate = end });
        // An ad hoc audit has neither a job id nor an asset id.
        Assert.Equal(new[] { "adhoc" }, adHoc.AdHocAudits.Select(audit => audit.Name));
    }

    [Fact]
    public async Task VendorsAndVendorProducts()
    {
        Guid productId = Guid.NewGuid();
        _server.Seed(
            new Vendor { VendorId = Guid.NewGuid(), Name = "A", CustomerId = _customerA },
            new Vendor { VendorId = Guid.NewGuid(), Name = "B", CustomerId = _customerB },
            new VendorProduct { VendorProductId = Guid.NewGuid(), Name = "A", CustomerId = _customerA, ProductId = productId },
            new VendorProduct { VendorProductId = Guid.NewGuid(), Name = "A2", CustomerId = _customerA },
            new VendorProduct { VendorProductId = Guid.NewGuid(), Name = "B", CustomerId = _customerB, ProductId = productId });
        var client = _server.Client<IVendorServiceContract>();

        var vendors = await client.GetVendors(new VendorRequestModel { WebUserId = _userOfA });
        Assert.Equal(new[] { "A" }, vendors.Vendors.Select(vendor => vendor.Name));
        // With ProductId set, A2 (no product) and B (other customer) are left out, so only A
        // remains.
        var products = await client.GetVendorProducts(new VendorProductRequestModel { WebUserId = _userOfA, ProductId = productId });
        Assert.Equal(new[] { "A" }, products.VendorProducts.Select(product => product.Name));
    }

    [Fact]
    public async Task WebsiteWebUsers()
    {
        _server.Seed(new WebUser { WebUserId = Guid.NewGuid(), Name = "colleague", CustomerId = _customerA }, new WebUser { WebUserId = Guid.NewGuid(), Name = "stranger", CustomerId = _customerB });
        // The user's colleague at customer A is included, and the user of customer B is not.
        var response = await _server.Client<IWebUserServiceContract>().GetWebsiteWebUsersByWebUserIdAsync(new WebUserRequestModel { WebUserId = _userOfA });
        var names = response.WebUsers.Select(webUser => webUser.Name).ToList();
        Assert.Contains("colleague", names);
        Assert.DoesNotContain("stranger", names);
    }

    [Fact]
    public async Task ServerApplicationSettings()
    {
        var response = await _server.Client<IServerApplicationSettingsServiceContract>().GetAsync(new ServerApplicationSettingsRequestModel());
        // The server is expected to report the instance name "local", the same name the navigation
        // test gives its user config.
        Assert.Equal("local", response.ServerApplicationSettings.InstanceName);
    }
}
