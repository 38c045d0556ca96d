/*
 * Checks, against a running server, that each reference-list service returns the rows stored in
 * its table, and that a few lists narrow by flags or by parent ids. Each test seeds rows straight
 * into the database through the shared ServerFixture, then calls the matching gRPC contract as an
 * anonymous client and looks for its own rows in the reply. xUnit shares one fixture, and so one
 * database, across all tests of this class, so rows from other tests are present too. Tests
 * therefore tag their rows with a fresh name or id and assert only on those, not on the whole
 * list.
 */
using mellevan.web.shared.contracts.models.WebReport;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Models;
using Xunit;

namespace mellevan.web.shared.contracts.Tests;

/// <summary>
/// The reference lists: each returns the rows stored in its table.
/// </summary>
public class ReferenceListTests : IClassFixture<ServerFixture>
{
    /// <summary>
    /// The fixture xUnit hands to every test instance of this class; all tests here read and write
    /// the same database through it.
    /// </summary>
    private readonly ServerFixture _server;

    public ReferenceListTests(ServerFixture server)
    {
        _server = server;
    }

    /// <summary>
    /// A fresh 32-character hex string (format "N" drops the hyphens), so a seeded row can be told
    /// apart from every other row in the shared table and the Contains checks cannot match a row
    /// left by another test.
    /// </summary>
    private static string Name() => Guid.NewGuid().ToString("N");

    [Fact]
    public async Task AssetStatuses()
    {
        var name = Name();
        // Seed commits before it returns, so the service call on the next line already sees the
        // row.
        _server.Seed(new AxAssetStatus { AxAssetStatusId = Guid.NewGuid(), Name = name });
        var response = await _server.Client<IAxAssetStatusServiceContract>().GetAxAssetStatusesAsync();
        // Contains rather than Equal, because the list also holds rows seeded by other tests of
        // this class.
        Assert.Contains(response.AxAssetStatuses, status => status.Name == name);
    }

    [Fact]
    public async Task Parts()
    {
        var name = Name();
        _server.Seed(new AxPart { AxPartId = Guid.NewGuid(), Name = name });
        Assert.Contains((await _server.Client<IAxPartServiceContract>().GetAxParts()).AxParts, part => part.Name == name);
    }

    [Fact]
    public async Task CrmContacts()
    {
        var name = Name();
        _server.Seed(new CrmContact { CrmContactId = Guid.NewGuid(), Name = name });
        Assert.Contains((await _server.Client<ICrmContactServiceContract>().GetCrmContacts()).CrmContacts, contact => contact.Name == name);
    }

    [Fact]
    public async Task ExpenseTypes()
    {
        var name = Name();
        _server.Seed(new ExpenseType { ExpenseTypeId = Guid.NewGuid(), Name = name });
        Assert.Contains((await _server.Client<IExpenseTypeServiceContract>().GetExpenseTypes()).ExpenseTypes, type => type.Name == name);
    }

    [Fact]
    public async Task InvoiceLineTypes()
    {
        var name = Name();
        _server.Seed(new InvoiceLineType { InvoiceLineTypeId = Guid.NewGuid(), Name = name });
        Assert.Contains((await _server.Client<IInvoiceLineTypeServiceContract>().GetInvoiceLineTypes()).InvoiceLineTypes, type => type.Name == name);
    }

    [Fact]
    public async Task JobAreas()
    {
        var name = Name();
        _server.Seed(new JobArea { JobAreaId = Guid.NewGuid(), Name = name });
        Assert.Contains((await _server.Client<IJobAreaServiceContract>().GetJobAreas()).JobAreas, area => area.Name == name);
    }

    [Fact]
    public async Task JobCategories()
    {
        var name = Name();
        _server.Seed(new JobCategory { JobCategoryId = Guid.NewGuid(), Name = name });
        Assert.Contains((await _server.Client<IJobCategoryServiceContract>().GetJobCategories()).JobCategories, category => category.Name == name);
    }

    [Fact]
    public async Task JobIssues()
    {
        var name = Name();
        _server.Seed(new JobIssue { JobIssueId = Guid.NewGuid(), Name = name });
        Assert.Contains((await _server.Client<IJobIssueServiceContract>().GetJobIssues()).JobIssues, issue => issue.Name == name);
    }

    [Fact]
    public async Task JobNoteTypes()
    {
        var name = Name();
        _server.Seed(new JobNoteType { JobNoteTypeId = Guid.NewGuid(), Name = name });
        Assert.Contains((await _server.Client<IJobNoteTypeServiceContract>().GetJobNoteTypes()).JobNoteTypes, type => type.Name == name);
    }

    [Fact]
    public async Task JobStatuses()
    {
        var name = Name();
        _server.Seed(new JobStatus { JobStatusId = Guid.NewGuid(), Name = name });
        Assert.Contains((await _server.Client<IJobStatusServiceContract>().GetJobStatuses()).JobStatuses, status => status.Name == name);
    }

    [Fact]
    public async Task Media()
    {
        var name = Name();
        _server.Seed(new MediaItem { MediaId = Guid.NewGuid(), Name = name });
        Assert.Contains((await _server.Client<IMediaServiceContract>().GetMedia()).Media, media => media.Name == name);
    }

    [Fact]
    public async Task MproDefs()
    {
        var name = Name();
        _server.Seed(new MproDef { MproDefId = Guid.NewGuid(), Name = name });
        Assert.Contains((await _server.Client<IMproDefServiceContract>().GetMproDefs()).MproDefs, def => def.Name == name);
    }

    [Fact]
    public async Task PartStatuses()
    {
        var name = Name();
        _server.Seed(new PartStatus { PartStatusId = Guid.NewGuid(), Name = name });
        Assert.Contains((await _server.Client<IPartStatusServiceContract>().GetPartStatuses()).PartStatuses, status => status.Name == name);
    }

    [Fact]
    public async Task QuestionTypes()
    {
        var name = Name();
        _server.Seed(new QxQuestionType { QxQuestionTypeId = Guid.NewGuid(), Name = name });
        Assert.Contains((await _server.Client<IQxQuestionTypeServiceContract>().GetQxQuestionTypes()).QxQuestionTypes, type => type.Name == name);
    }

    [Fact]
    public async Task TaskCategories()
    {
        var name = Name();
        _server.Seed(new TaskCategory { TaskCategoryId = Guid.NewGuid(), Name = name });
        Assert.Contains((await _server.Client<ITaskCategoryServiceContract>().GetTaskCategories()).TaskCategories, category => category.Name == name);
    }

    [Fact]
    public async Task TimesheetTypes()
    {
        var name = Name();
        _server.Seed(new TimesheetType { TimesheetTypeId = Guid.NewGuid(), Name = name });
        Assert.Contains((await _server.Client<ITimesheetTypeServiceContract>().GetTimesheetTypes()).TimesheetTypes, type => type.Name == name);
    }

    [Fact]
    public async Task PermissionAssetGroups()
    {
        var name = Name();
        _server.Seed(new PermissionAssetGroup { PermissionAssetGroupId = Guid.NewGuid(), Name = name });
        Assert.Contains((await _server.Client<IPermissionAssetGroupServiceContract>().GetAllAsync()).PermissionAssetGroups, group => group.Name == name);
    }

    [Fact]
    public async Task PermissionCrmContactGroups()
    {
        var name = Name();
        _server.Seed(new PermissionCrmContactGroup { PermissionCrmContactGroupId = Guid.NewGuid(), Name = name });
        Assert.Contains((await _server.Client<IPermissionCrmContactGroupServiceContract>().GetAllAsync()).PermissionCrmContactGroups, group => group.Name == name);
    }

    [Fact]
    public async Task PermissionJobGroups()
    {
        var name = Name();
        _server.Seed(new PermissionJobGroup { PermissionJobGroupId = Guid.NewGuid(), Name = name });
        Assert.Contains((await _server.Client<IPermissionJobGroupServiceContract>().GetAllAsync()).PermissionJobGroups, group => group.Name == name);
    }

    [Fact]
    public async Task PermissionSystemGroups()
    {
        var name = Name();
        _server.Seed(new PermissionSystemGroup { PermissionSystemGroupId = Guid.NewGuid(), Name = name });
        Assert.Contains((await _server.Client<IPermissionSystemGroupServiceContract>().GetAllAsync()).PermissionSystemGroups, group => group.Name == name);
    }

    [Fact]
    public async Task WebReportsNarrowByEachFlag()
    {
        // All three reports share this prefix with a different suffix, so Names can pick this
        // test's reports out of the shared table and compare only the suffixes.
        var name = Name();
        // The "completion" report leaves Enabled unset, so it keeps the type's default; the
        // Names(false, null) case below expects it to count as disabled.
        _server.Seed(
            new WebReport { WebReportId = Guid.NewGuid(), Name = name + "both", Enabled = true, UseForJobCompletion = true },
            new WebReport { WebReportId = Guid.NewGuid(), Name = name + "enabled", Enabled = true },
            new WebReport { WebReportId = Guid.NewGuid(), Name = name + "completion", UseForJobCompletion = true });
        var client = _server.Client<IWebReportServiceContract>();

        // Requests the list with the given flags, keeps only names with this test's prefix, strips
        // the prefix and sorts. For example, a reply holding "<prefix>enabled" and "<prefix>both"
        // becomes ["both", "enabled"], whatever order the server used.
        async Task<string[]> Names(bool? enabled, bool? useForJobCompletion) =>
            (await client.GetWebReportsAsync(new WebReportRequestModel { Enabled = enabled, UseForJobCompletion = useForJobCompletion }))
            .WebReports.Where(report => report.Name.StartsWith(name)).Select(report => report.Name.Substring(name.Length)).OrderBy(n => n).ToArray();

        // A null flag is expected not to filter at all, so two nulls give all three reports.
        Assert.Equal(new[] { "both", "completion", "enabled" }, await Names(null, null));
        // Each set flag narrows on its own: Enabled = true keeps "both" and "enabled" and drops
        // "completion", whose Enabled is false.
        Assert.Equal(new[] { "both", "enabled" }, await Names(true, null));
        Assert.Equal(new[] { "both", "completion" }, await Names(null, true));
        // false is a real filter value, not the same as null: only the report whose Enabled is
        // false is expected back.
        Assert.Equal(new[] { "completion" }, await Names(false, null));
    }

    [Fact]
    public async Task SlasAllAndByContractIds()
    {
        // Fresh ids per run, so only this test's SLAs can match them and the by-contract result
        // can be compared exactly.
        Guid contractId = Guid.NewGuid(), otherContractId = Guid.NewGuid();
        _server.Seed(
            new SLA { SlaId = Guid.NewGuid(), Name = "mine", ContractId = contractId },
            new SLA { SlaId = Guid.NewGuid(), Name = "other", ContractId = otherContractId });
        var client = _server.Client<ISlaServiceContract>();

        // Exactly "mine": the request lists only contractId, so the SLA of otherContractId must be
        // left out.
        Assert.Equal(new[] { "mine" }, (await client.GetByContractIdsAsync(new List<Guid> { contractId })).Slas.Select(sla => sla.Name));
        // The all-rows call is checked by contract id instead of by name, because only the ids are
        // unique to this test; the SLAs of both contracts must be there.
        var all = (await client.GetAllAsync()).Slas.Select(sla => sla.ContractId).ToList();
        Assert.Contains(contractId, all);
        Assert.Contains(otherContractId, all);
    }

    [Fact]
    public async Task ContractsAllAndByCustomerIds()
    {
        Guid customerId = Guid.NewGuid(), otherCustomerId = Guid.NewGuid();
        _server.Seed(
            new Contract { ContractId = Guid.NewGuid(), Name = "mine", CustomerId = customerId },
            new Contract { ContractId = Guid.NewGuid(), Name = "other", CustomerId = otherCustomerId });
        var client = _server.Client<IContractServiceContract>();

        // Same pattern as the SLA test one level up: filtering by customer id returns only that
        // customer's contract, while GetAllAsync returns both.
        Assert.Equal(new[] { "mine" }, (await client.GetByCustomerIdsAsync(new List<Guid> { customerId })).Contracts.Select(contract => contract.Name));
        var all = (await client.GetAllAsync()).Contracts.Select(contract => contract.CustomerId).ToList();
        Assert.Contains(customerId, all);
        Assert.Contains(otherCustomerId, all);
    }
}
