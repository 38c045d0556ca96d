/*
 * Exercises the job service contract over HTTP against one ServerFixture shared by the class. The
 * constructor seeds a plain user, a user whose group grants the park role, and one with both
 * auto-create roles, plus the en-GB park label. Helpers build jobs for the shared customer and
 * engineer around a fixed Day, and build patch requests of replace operations. The facts cover
 * date-range queries, recurrence, add, edit and delete, failing writes, assignee lists, and
 * generated reference numbers for new and cloned jobs.
 */
using mellevan.web.shared.contracts.models.Jobs;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.Jobs;
using mellevan.web.shared.repository.Models;
using Xunit;

namespace mellevan.web.shared.contracts.Tests;

public class JobTests : IClassFixture<ServerFixture>
{
    /// <summary>
    /// A fixed UTC day keeps the recurrence-exception strings in the assertions predictable.
    /// </summary>
    private static readonly DateTime Day = new(2031, 1, 13, 0, 0, 0, DateTimeKind.Utc);
    private readonly ServerFixture _server;
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets fresh ids and its seeded rows
    /// do not meet other tests' rows in the shared database.
    /// </summary>
    private readonly Guid _customer = Guid.NewGuid(), _engineer = Guid.NewGuid();
    private readonly Guid _user = Guid.NewGuid(), _parkUser = Guid.NewGuid(), _autoCreateUser = Guid.NewGuid();

    public JobTests(ServerFixture server)
    {
        _server = server;
        Guid parkGroup = Guid.NewGuid(), autoCreateGroup = Guid.NewGuid();
        // The auto-create user has no CustomerId, and its prefix embeds six hex digits of this
        // test's customer id, so its numbering only meets this test's jobs.
        _server.Seed(
            new WebUser { WebUserId = _user, Name = "user", CustomerId = _customer, JobClientRefNoPrefix = "NOAUTO" },
            new WebUser { WebUserId = _parkUser, Name = "parker", CustomerId = _customer },
            new WebUser { WebUserId = _autoCreateUser, Name = "auto", JobClientRefNoPrefix = "AC" + _customer.ToString("N")[..6] },
            new PermissionGroup { PermissionGroupId = parkGroup, Name = "park", Roles = { Role("System.IsParkUserEnabled") } },
            new PermissionGroup { PermissionGroupId = autoCreateGroup, Name = "auto", Roles = { Role("Job.ClientRefNo.AutoCreate"), Role("Job.ClientPO.AutoCreate") } },
            new WebUserPermission { WebUserId = _parkUser, Name = "parker", PermissionGroupId = parkGroup },
            new WebUserPermission { WebUserId = _autoCreateUser, Name = "auto", PermissionGroupId = autoCreateGroup },
            new LanguageResource { LanguageResourceId = Guid.NewGuid(), Name = "page.job.advancedEditor.parkUserLabel", Culture = "en-GB", Text = "Park" });
    }

    private static PermissionGroupRole Role(string role) => new() { PermissionGroupRoleId = Guid.NewGuid(), Role = role };

    /// <summary>
    /// A two-hour job starting dayOffset days from Day. The change callback runs after the
    /// defaults, so it can override them, for example by clearing EngineerId.
    /// </summary>
    private Job NewJob(string title, int dayOffset = 0, Action<Job> change = null)
    {
        var job = new Job { JobId = Guid.NewGuid(), Title = title, CustomerId = _customer, EngineerId = _engineer, StartDate = Day.AddDays(dayOffset), EndDate = Day.AddDays(dayOffset).AddHours(2) };
        change?.Invoke(job);
        return job;
    }

    /// <summary>
    /// Each pair becomes a replace operation; with no pairs, the list of operations is empty.
    /// </summary>
    private static JobPatchOperationModel Patch(Guid jobId, params (string Path, string Value)[] values) => new()
    {
        JobId = jobId,
        Operations = values.Select(value => new PatchOperationModel { Op = "replace", Path = value.Path, Value = value.Value }).ToList()
    };

    /// <summary>
    /// A null list counts as empty, and the titles are sorted so the assertions do not depend on
    /// the service's order.
    /// </summary>
    private static string[] Titles(IEnumerable<JobModel> jobs) => (jobs ?? []).Select(job => job.Title).OrderBy(title => title).ToArray();

    [Fact]
    public async Task JobsByDateRangeApplyParkAndRecurringRules()
    {
        // Against a one-day window from Day, the excluded jobs are: later at Day+5, ended series
        // (its UNTIL falls before the window), obsolete series (its rule starts with RRULE:) and
        // other customer.
        _server.Seed(
            NewJob("in range"),
            NewJob("later", 5),
            NewJob("parked", 0, job => job.EngineerId = null),
            NewJob("series", -30, job => job.RecurrenceRule = "FREQ=DAILY"),
            NewJob("ended series", -30, job => job.RecurrenceRule = "FREQ=DAILY;UNTIL=20301201"),
            NewJob("obsolete series", -30, job => job.RecurrenceRule = "RRULE:FREQ=DAILY"),
            NewJob("other customer", 0, job => job.CustomerId = Guid.NewGuid()));
        var request = new JobRequestModel { WebUserId = _user, StartDate = Day, EndDate = Day.AddDays(1) };

        // The plain user without IncludeRecurring sees only the one-off job; parked has no
        // engineer and series starts outside the window.
        Assert.Equal(new[] { "in range" }, Titles((await _server.Client<IJobServiceContract>(_user).GetJobsByStartDateEndDateAsync(request)).Jobs));
        request.IncludeRecurring = true;
        // With recurrence on, the daily series expands into the window, and parked appears because
        // the caller holds the park role.
        Assert.Equal(new[] { "in range", "parked", "series" }, Titles((await _server.Client<IJobServiceContract>(_parkUser).GetJobsByStartDateEndDateAsync(request)).Jobs));
        // The second batch of the same query is empty, so all three matches come back in batch
        // zero.
        request.BatchNumber = 1;
        Assert.Empty(Titles((await _server.Client<IJobServiceContract>(_parkUser).GetJobsByStartDateEndDateAsync(request)).Jobs));
    }

    [Fact]
    public async Task RecurringJobs()
    {
        // Only jobs with a recurrence rule come back; weekly began seven days before Day, so one
        // occurrence falls on Day.
        _server.Seed(NewJob("one-off"), NewJob("weekly", -7, job => job.RecurrenceRule = "FREQ=WEEKLY"));
        var response = await _server.Client<IJobServiceContract>(_user).GetRecurringJobsAsync(new JobRequestModel { WebUserId = _user, StartDate = Day, EndDate = Day.AddDays(1) });
        Assert.Equal(new[] { "weekly" }, Titles(response.Jobs));
    }

    [Fact]
    public async Task AddEditAndDelete()
    {
        // The client sends the en-GB culture, which the edit below relies on to read its date
        // day-first.
        var client = _server.Client<IJobServiceContract>(_user, "en-GB");
        // An add uses Guid.Empty as the job id; the RequestId comes back unchanged so callers can
        // match replies to requests.
        var added = await client.AddAsync(new AddJobRequestModel { RequestId = "r1", JobPatchOperationModels = { Patch(Guid.Empty, ("/Title", "new"), ("/CustomerId", _customer.ToString()), ("/StartDate", "2031-02-01T09:00:00")) } });
        Assert.True(added.Success);
        Assert.Equal("r1", added.RequestId);
        var jobId = added.JobAddedResult.JobId;

        // The expected DateTime has day 3 and month 2, so the slash date is read day-first.
        var edited = await client.EditAsync(new EditJobsRequestModel { WebUserId = _user, jobPatchOperationModels = { Patch(jobId, ("/Title", "edited"), ("/StartDate", "03/02/2031 10:30")) } });
        Assert.True(edited.Success);
        var stored = _server.Query(context => context.Jobs.Single(job => job.JobId == jobId));
        Assert.Equal(("edited", new DateTime(2031, 2, 3, 10, 30, 0)), (stored.Title, stored.StartDate));

        // Deleting a job clears CloneFromId on its clones and reports them in JobsUpdatedResult.
        var clone = NewJob("clone", 0, job => job.CloneFromId = jobId);
        _server.Seed(clone);
        var deleted = await client.DeleteByIdAsync(new DeleteJobByIdRequestModel { JobId = jobId });
        Assert.True(deleted.Success);
        Assert.Equal(jobId, deleted.JobDeletedResult.JobId);
        Assert.Equal(new[] { clone.JobId }, deleted.JobsUpdatedResult.Select(job => job.JobId));
        Assert.Null(_server.Query(context => context.Jobs.Single(job => job.JobId == clone.JobId).CloneFromId));
        Assert.False(_server.Query(context => context.Jobs.Any(job => job.JobId == jobId)));
    }

    [Fact]
    public async Task WritesFailWithoutOperationsOrForUnknownJobs()
    {
        var client = _server.Client<IJobServiceContract>(_user);
        var existing = NewJob("untouched");
        _server.Seed(existing);

        // An add with no patch and an edit with no operations both fail, as does a recurring child
        // with an empty add patch and no parent update.
        Assert.False((await client.AddAsync(new AddJobRequestModel())).Success);
        Assert.False((await client.EditAsync(new EditJobsRequestModel { WebUserId = _user })).Success);
        Assert.False((await client.AddRecurringChildJobAsync(new AddRecurringChildJobRequestModel { AddJobPatchOperationModels = { Patch(Guid.Empty) } })).Success);
        // One unknown job id fails the whole edit with a single error, and the known job keeps its
        // title, so no part of the batch is saved.
        var edit = await client.EditAsync(new EditJobsRequestModel { WebUserId = _user, jobPatchOperationModels = { Patch(existing.JobId, ("/Title", "changed")), Patch(Guid.NewGuid(), ("/Title", "x")) } });
        Assert.False(edit.Success);
        Assert.Single(edit.Errors);
        Assert.Equal("untouched", _server.Query(context => context.Jobs.Single(job => job.JobId == existing.JobId).Title));
        Assert.False((await client.DeleteByIdAsync(new DeleteJobByIdRequestModel { JobId = Guid.NewGuid() })).Success);
    }

    [Fact]
    public async Task AssigneesSortedWithParkEntry()
    {
        _server.Seed(
            new Engineer { EngineerId = Guid.NewGuid(), EngineerName = "Zed", CustomerId = _customer },
            new Engineer { EngineerId = Guid.NewGuid(), EngineerName = "Amy", CustomerId = _customer },
            new Team { TeamId = Guid.NewGuid(), TeamName = "Yellow", CustomerId = _customer },
            new Team { TeamId = Guid.NewGuid(), TeamName = "Blue", CustomerId = _customer });
        // The request names the plain user, yet the Park entry appears because the caller is the
        // park user. Its label sorts among the engineer names.
        var response = await _server.Client<IJobServiceContract>(_parkUser).GetAssigneesForJobAsync(new GetAssigneesForJobRequestModel { WebUserId = _user });
        Assert.Equal(new[] { "Amy", "Park", "Zed" }, response.JobAssignees.Engineers.Select(engineer => engineer.EngineerName));
        Assert.Equal(new[] { "Blue", "Yellow" }, response.JobAssignees.Teams.Select(team => team.TeamName));
    }

    [Fact]
    public async Task RecurringChildAndRemovedInstance()
    {
        var series = NewJob("series", 0, job => job.RecurrenceRule = "FREQ=DAILY");
        _server.Seed(series);
        var client = _server.Client<IJobServiceContract>(_user);

        // The child's update patch adds an exception on the parent for the occurrence one day
        // after Day.
        var child = await client.AddRecurringChildJobAsync(new AddRecurringChildJobRequestModel
        {
            WebUserId = _user,
            AddJobPatchOperationModels = { Patch(Guid.Empty, ("/Title", "moved occurrence")) },
            UpdateJobPatchOperationModels = { Patch(series.JobId, ("/RecurrenceException", "20310114T000000")) }
        });
        Assert.True(child.Success);
        Assert.Equal(series.JobId, child.ChildJobAddedResult.RecurrenceId);
        Assert.Equal("20310114T000000", child.ParentJobResult.RecurrenceException);

        // Removing the occurrence two days after Day appends its exception after the first,
        // comma-separated, in the same compact form.
        var removed = await client.RemoveRecurringJobInstanceAsync(new RemoveRecurringJobInstanceRequestModel { ParentJobId = series.JobId, StartDate = Day.AddDays(2) });
        Assert.True(removed.Success);
        Assert.Equal("20310114T000000,20310115T000000", _server.Query(context => context.Jobs.Single(job => job.JobId == series.JobId).RecurrenceException));
    }

    [Fact]
    public async Task NewJobDataOnlyWithAutoCreatePermissions()
    {
        // An existing job numbered prefix-7 makes the next number prefix-8, and the same value is
        // expected for both ClientRefNo and ClientPO.
        var prefix = _server.Query(context => context.WebUsers.Single(user => user.WebUserId == _autoCreateUser).JobClientRefNoPrefix);
        _server.Seed(NewJob("numbered", 0, job => job.ClientRefNo = prefix + "-7"));

        var generated = await _server.Client<IJobServiceContract>(_autoCreateUser).AutoGenerateNewJobDataAsync(new AutoGenerateNewJobDataRequestModel { WebUserId = _autoCreateUser });
        Assert.Equal((prefix + "-8", prefix + "-8"), (generated.NewJobGeneratedDataModel.ClientRefNo, generated.NewJobGeneratedDataModel.ClientPO));
        // Without the auto-create roles, no number is generated; ?. also tolerates a null model.
        var without = await _server.Client<IJobServiceContract>(_user).AutoGenerateNewJobDataAsync(new AutoGenerateNewJobDataRequestModel { WebUserId = _user });
        Assert.Null(without.NewJobGeneratedDataModel?.ClientRefNo);
    }

    [Fact]
    public async Task CloneDataNumbersClonesAndChecksTheJob()
    {
        var original = NewJob("original", 0, job => { job.ClientPO = "PO.7+"; job.ClientRefNo = "REF[2]"; });
        var bare = NewJob("bare");
        _server.Seed(original, bare);
        var client = _server.Client<IJobServiceContract>(_autoCreateUser);

        var first = await client.AutoGenerateCloneJobDataAsync(new AutoGenerateCloneJobDataRequestModel { JobId = original.JobId });
        Assert.Equal(("PO.7+(1)", "REF[2](1)"), (first.CloneJobGeneratedData.ClientPO, first.CloneJobGeneratedData.ClientRefNo));
        // Each field is numbered from its own highest clone suffix: PO (1) leads to (2), and REF
        // (3) leads to (4). The punctuation in the base values comes through unchanged.
        _server.Seed(NewJob("clone 1", 0, job => { job.CloneFromId = original.JobId; job.ClientPO = "PO.7+(1)"; job.ClientRefNo = "REF[2](3)"; }));
        var next = await client.AutoGenerateCloneJobDataAsync(new AutoGenerateCloneJobDataRequestModel { JobId = original.JobId });
        Assert.Equal(("PO.7+(2)", "REF[2](4)"), (next.CloneJobGeneratedData.ClientPO, next.CloneJobGeneratedData.ClientRefNo));

        // A missing or unknown JobId fails, and a job with neither ClientPO nor ClientRefNo gives
        // one error for each field.
        Assert.False((await client.AutoGenerateCloneJobDataAsync(new AutoGenerateCloneJobDataRequestModel())).Success);
        Assert.False((await client.AutoGenerateCloneJobDataAsync(new AutoGenerateCloneJobDataRequestModel { JobId = Guid.NewGuid() })).Success);
        Assert.Equal(2, (await client.AutoGenerateCloneJobDataAsync(new AutoGenerateCloneJobDataRequestModel { JobId = bare.JobId })).Errors.Count);
    }
}
