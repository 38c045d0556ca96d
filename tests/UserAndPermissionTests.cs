/*
 * Exercises the language, navigation, permission group and web user permission services of a
 * running server. xUnit builds a new instance of the class for each test, so the constructor runs
 * before every test. It seeds a fresh web user with culture de-DE, a group granting the
 * "Reports.View" role, and a permission row linking the two. Each test thus works on its own user
 * and group, even though the database is shared across the class.
 */
using mellevan.web.shared.contracts.models.Language;
using mellevan.web.shared.contracts.models.Navigation;
using mellevan.web.shared.contracts.models.PermissionGroup;
using mellevan.web.shared.contracts.models.WebUserPermissions;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Models;
using Xunit;

namespace mellevan.web.shared.contracts.Tests;

public class UserAndPermissionTests : IClassFixture<ServerFixture>
{
    private readonly ServerFixture _server;
    /// <summary>
    /// New ids per test instance, so every test can assert on its own user and group without
    /// clearing rows left by earlier tests.
    /// </summary>
    private readonly Guid _user = Guid.NewGuid(), _group = Guid.NewGuid();

    public UserAndPermissionTests(ServerFixture server)
    {
        _server = server;
        _server.Seed(
            new WebUser { WebUserId = _user, Name = "user", Culture = "de-DE" },
            new PermissionGroup { PermissionGroupId = _group, Name = "reports", Roles = { new PermissionGroupRole { PermissionGroupRoleId = Guid.NewGuid(), Role = "Reports.View" } } },
            new WebUserPermission { WebUserId = _user, Name = "user", PermissionGroupId = _group });
    }

    private LanguageResource Resource(string name, string culture, string text) => new() { LanguageResourceId = Guid.NewGuid(), Name = name, Culture = culture, Text = text };

    [Fact]
    public async Task LanguagePackOfCultureOrOfTheUsersOwn()
    {
        var name = Guid.NewGuid().ToString();
        _server.Seed(Resource(name, "de-DE", "Hallo"), Resource(name, "fr-FR", "Bonjour"));
        var client = _server.Client<ILanguageServiceContract>();

        // An explicit culture wins: the French text is expected even though the user's own culture
        // is de-DE.
        var french = await client.GetLanguagePackByWebUserIdCultureInfoAsync(new LanguageRequestModel { WebUserId = _user, Culture = "fr-FR" });
        Assert.Equal("Bonjour", french.LanguageItems.Single(item => item.Name == name).Text);
        // Without a culture, the user's own culture, de-DE, is expected to pick the German text.
        var own = await client.GetLanguagePackByWebUserIdCultureInfoAsync(new LanguageRequestModel { WebUserId = _user });
        Assert.Equal("Hallo", own.LanguageItems.Single(item => item.Name == name).Text);
    }

    [Fact]
    public async Task NavigationByPermissionSearchAndItemKind()
    {
        var hidden = Guid.NewGuid();
        // One item per rule: jobs needs no permission, and reports needs Reports.View, which the
        // user holds through its group. Admin needs Admin, which the user lacks; profile is a user
        // item; hidden is listed by id in the user's config. The config's InstanceName matches the
        // one the ServerApplicationSettings test expects the server to report.
        _server.Seed(
            new NavigationItem { NavigationItemId = Guid.NewGuid(), Title = "nav.jobs", Path = "/jobs", SortOrder = 1 },
            new NavigationItem { NavigationItemId = Guid.NewGuid(), Title = "nav.reports", Path = "reports", Permission = "Reports.View", OnNewWebsite = true, SortOrder = 2 },
            new NavigationItem { NavigationItemId = Guid.NewGuid(), Title = "nav.admin", Path = "/admin", Permission = "Admin", SortOrder = 3 },
            new NavigationItem { NavigationItemId = Guid.NewGuid(), Title = "nav.profile", Path = "/profile", IsUserItem = true, SortOrder = 4 },
            new NavigationItem { NavigationItemId = hidden, Title = "nav.hidden", Path = "/hidden", SortOrder = 5 },
            new UserPermissionConfig { UserPermissionConfigId = Guid.NewGuid(), WebUserId = _user, InstanceName = "local", HiddenNavigationItemIds = hidden.ToString() },
            Resource("nav.jobs", "de-DE", "Aufträge"), Resource("nav.reports", "de-DE", "Berichte"));

        // An anonymous client is expected to get no items; the reply may carry no list at all,
        // hence the fallback to an empty one.
        Assert.Empty((await _server.Client<INavigationServiceContract>().GetNavigationBySearchQueryAsync(new NavigationRequestModel())).NavigationItems ?? []);
        var client = _server.Client<INavigationServiceContract>(_user, "de-DE");
        var all = await client.GetNavigationBySearchQueryAsync(new NavigationRequestModel { GetUserNavigationItems = true });
        // Expected in SortOrder (1, 2, 4). Titles with a de-DE resource are translated, while
        // profile keeps its key for lack of one. Admin and hidden are left out. The OnNewWebsite
        // item gets a different base URL; its path has no leading slash yet still ends up joined
        // with one.
        Assert.Equal(new[] { "Aufträge http://localhost:8080/jobs", "Berichte http://localhost:8081/reports", "nav.profile http://localhost:8080/profile" },
            all.NavigationItems.Select(item => item.Title + " " + item.Url));
        // Lower-case "bericht" matches "Berichte" but not the key "nav.reports", so the search is
        // expected to run case-insensitively over translated titles. Profile is absent because
        // GetUserNavigationItems is not set.
        var searched = await client.GetNavigationBySearchQueryAsync(new NavigationRequestModel { SearchQuery = "bericht" });
        Assert.Equal(new[] { "Berichte" }, searched.NavigationItems.Select(item => item.Title));
    }

    [Fact]
    public async Task PermissionGroupsInsertListUpdateDelete()
    {
        var client = _server.Client<IPermissionGroupServiceContract>();
        var inserted = await client.InsertAsync(new PermissionGroupAndRolesModel { Name = "planners", Roles = { "Job.Edit", "Job.View" } });
        Assert.True(inserted.Success);
        var id = inserted.GroupAndRoles.PermissionGroupId;
        Assert.Equal(new[] { "Job.Edit", "Job.View" }, (await client.GetAllAsync()).Single(group => group.PermissionGroupId == id).Roles.OrderBy(role => role));

        // The update replaces the roles rather than adding to them: only Job.Delete is expected
        // afterwards.
        var updated = await client.UpdateAsync(new PermissionGroupAndRolesModel { PermissionGroupId = id, Name = "planners 2", Roles = { "Job.Delete" } });
        Assert.Equal("planners 2", updated.GroupAndRoles.Name);
        Assert.Equal(new[] { "Job.Delete" }, updated.GroupAndRoles.Roles);
        // Reads the table directly, so the old roles must be gone from the database, not just from
        // the reply.
        Assert.Equal(new[] { "Job.Delete" }, _server.Query(context => context.PermissionGroupRoles.Where(role => role.PermissionGroupId == id).Select(role => role.Role).ToArray()));

        Assert.True((await client.DeleteAsync(new PermissionGroupAndRolesModel { PermissionGroupId = id })).Success);
        Assert.DoesNotContain(await client.GetAllAsync(), group => group.PermissionGroupId == id);
        // Once the group is deleted, both update and delete of the same id are expected to report
        // failure rather than throw.
        Assert.False((await client.UpdateAsync(new PermissionGroupAndRolesModel { PermissionGroupId = id, Name = "gone" })).Success);
        Assert.False((await client.DeleteAsync(new PermissionGroupAndRolesModel { PermissionGroupId = id })).Success);
    }

    [Fact]
    public async Task WebUserPermissionsReadAndValidatedEdit()
    {
        var client = _server.Client<IWebUserPermissionServiceContract>();
        Assert.Contains((await client.GetAllAsync()).WebUserPermissions, permission => permission.WebUserId == _user);

        // A name of only white space is rejected, and the next check confirms the stored name is
        // unchanged.
        var rejected = await client.EditAsync(new EditWebUserPermissionRequestModel { WebUserId = _user, name = " " });
        Assert.False(rejected.Success);
        Assert.Equal("user", (await client.GetByWebUserRequestAsync(new GetByWebUserPermissionRequestModel { WebUserId = _user })).WebUserPermission.Name);

        Assert.True((await client.EditAsync(new EditWebUserPermissionRequestModel { WebUserId = _user, name = "renamed" })).Success);
        var edited = (await client.GetByWebUserRequestAsync(new GetByWebUserPermissionRequestModel { WebUserId = _user })).WebUserPermission;
        // The edit request sets no group, and the stored PermissionGroupId is expected to end up
        // null, so editing the name also clears the user's group.
        Assert.Equal(("renamed", (Guid?)null), (edited.Name, edited.PermissionGroupId));
    }
}
