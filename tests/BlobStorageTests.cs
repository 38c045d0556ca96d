/*
 * Runs the blob-backed service contracts against one BlobServerFixture shared by all the tests. It
 * covers doc-store categories and uploads, per-user setting files through insert, update and
 * delete, and template configurations read from blobs the test writes itself. Assertions check
 * both the contract responses and the stored blobs, read directly through the fixture's
 * BlobServiceClient.
 */
using System.Text;
using mellevan.web.shared.contracts.models.JobBlobConfiguration;
using mellevan.web.shared.contracts.models.Resources;
using mellevan.web.shared.contracts.models.UserSettingProfile;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Models;
using Xunit;

namespace mellevan.web.shared.contracts.Tests;

public class BlobStorageTests : IClassFixture<BlobServerFixture>
{
    private readonly BlobServerFixture _server;

    public BlobStorageTests(BlobServerFixture server)
    {
        _server = server;
    }

    [Fact]
    public async Task DocStoreCategoriesAndUpload()
    {
        // The category is seeded into the database before the client is created, so the first call
        // already sees it.
        _server.Seed(new DocStoreCategory { DocStoreCategoryId = Guid.NewGuid(), Name = "Certificates" });
        var client = _server.Client<IDocStoreServiceContract>();
        Assert.Contains((await client.GetDocStoreCategoriesAsync()).DocStoreCategories, category => category.Name == "Certificates");

        var resourceId = Guid.NewGuid();
        var uploaded = await client.UploadAsync(new ResourceUploadRequestModel { ResourceId = resourceId, FileContents = Encoding.UTF8.GetBytes("%PDF"), MimeType = "application/pdf" });
        Assert.EndsWith("/docstore/" + resourceId, uploaded.BlobUri);

        // The upload is checked at the storage level: container docstore, named by the resource
        // id, holding the same bytes and the requested content type.
        var blob = _server.BlobServiceClient.GetBlobContainerClient("docstore").GetBlobClient(resourceId.ToString());
        var content = (await blob.DownloadContentAsync()).Value;
        Assert.Equal(("%PDF", "application/pdf"), (content.Content.ToString(), content.Details.ContentType));
    }

    [Fact]
    public async Task UserSettingProfileInsertReadUpdateDelete()
    {
        var client = _server.Client<IUserSettingProfileServiceContract>();
        // A new web user id keeps this test's files apart from others' in the shared emulator.
        Guid webUserId = Guid.NewGuid();
        var location = new GetUserSettingProfileFileContentsRequestModel { WebUserId = webUserId, SubfolderPath = "scheduler", FileName = "view.json" };
        // Maps a null FileContents to a null string, so the final assert can tell a deleted file
        // from an empty one.
        async Task<string> Read() => (await client.GetFileContentsAsync(location)).FileContents is { } bytes ? Encoding.UTF8.GetString(bytes) : null;

        await client.InsertAsync(new AddUserSettingProfileRequestModel { WebUserId = webUserId, SubfolderPath = "scheduler", FileName = "view.json", FileContents = Encoding.UTF8.GetBytes("v1") });
        Assert.Equal("v1", await Read());
        await client.UpdateAsync(new UpdateUserSettingProfileRequestModel { WebUserId = webUserId, SubfolderPath = "scheduler", FileName = "view.json", FileContents = Encoding.UTF8.GetBytes("v2") });
        Assert.Equal("v2", await Read());
        await client.DeleteAsync(new DeleteUserSettingProfileRequestModel { WebUserId = webUserId, SubfolderPath = "scheduler", FileName = "view.json" });
        Assert.Null(await Read());
    }

    [Fact]
    public async Task TemplateConfigurationsSavedOrNone()
    {
        var webUserId = Guid.NewGuid();
        var container = _server.BlobServiceClient.GetBlobContainerClient("jobblobconfiguration");
        // The container is created here because the test writes blobs before the service has
        // touched it.
        await container.CreateIfNotExistsAsync();
        // Blobs are named by web user id and template file, and each holds JSON whose template
        // property is expected back as Template.
        await container.UploadBlobAsync($"{webUserId}/scheduler-template.json", BinaryData.FromString("{\"template\":\"#= title #\"}"));
        await container.UploadBlobAsync($"{webUserId}/tooltip-template.json", BinaryData.FromString("{\"template\":\"#= start #\"}"));
        var client = _server.Client<IJobBlobConfigurationServiceContract>();

        var scheduler = await client.GetSchedulerTemplateConfigurationAsync(new SchedulerTemplateConfigurationRequestModel { WebUserId = webUserId });
        Assert.Equal("#= title #", scheduler.SchedulerTemplateConfiguration.Template);
        var tooltip = await client.GetTooltipTemplateConfigurationAsync(new TooltipTemplateConfigurationRequestModel { WebUserId = webUserId });
        Assert.Equal("#= start #", tooltip.TooltipTemplateConfiguration.Template);
        // A user with no blobs gets a null configuration instead of a failed call.
        var none = await client.GetSchedulerTemplateConfigurationAsync(new SchedulerTemplateConfigurationRequestModel { WebUserId = Guid.NewGuid() });
        Assert.Null(none.SchedulerTemplateConfiguration);
    }
}
