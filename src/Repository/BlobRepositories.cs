/*
 * Keeps files in Azure Blob Storage, using a separate container for each kind of file. Doc store
 * uploads are stored under the resource id, and the table-backed category list comes from the base
 * repository. User setting profiles are stored under a three-part path built from the model, and
 * each operation creates the container first if needed. Template configurations are JSON blobs
 * read per web user. Each subclass fixes the model type and the file name.
 */
using System.Text.Json;
using Azure.Storage.Blobs;
using Azure.Storage.Blobs.Models;
using mellevan.web.shared.models.JobBlobConfiguration;
using mellevan.web.shared.models.Settings;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;
using mellevan.web.shared.repository.UnitOfWork.Interfaces;

namespace mellevan.web.shared.repository.Repositories
{
    /// <summary>
    /// Doc store categories from their table; uploaded files as blobs named after their resource.
    /// </summary>
    public class DocStoreRepository : AppRepository<DocStoreCategory>, IDocStoreRepository
    {
        /// <summary>
        /// Blob container names must be lowercase, as this one is.
        /// </summary>
        public const string ContainerName = "docstore";
        private readonly BlobServiceClient _blobServiceClient;

        public DocStoreRepository(AppDbContext context, BlobServiceClient blobServiceClient) : base(context)
        {
            _blobServiceClient = blobServiceClient;
        }

        /// <summary>
        /// Returns every category row with no filter.
        /// </summary>
        public Task<IEnumerable<DocStoreCategory>> GetDocStoreCategoriesAsync()
        {
            return GetAllAsync();
        }

        public async Task<string> UploadAsync(Guid resourceId, byte[] fileContents, string mimeType)
        {
            var container = _blobServiceClient.GetBlobContainerClient(ContainerName);
            // Runs on every upload so the first upload also creates the container.
            await container.CreateIfNotExistsAsync();
            // The blob name is the resource id's standard text form, so one resource id always
            // maps to the same blob.
            var blob = container.GetBlobClient(resourceId.ToString());
            // Null contents are stored as an empty blob; the MIME type becomes the blob's
            // Content-Type header.
            await blob.UploadAsync(new BinaryData(fileContents ?? []), new BlobUploadOptions { HttpHeaders = new BlobHttpHeaders { ContentType = mimeType } });
            return blob.Uri.ToString();
        }
    }

    /// <summary>
    /// User setting profile files as blobs at WebUserId/SubfolderPath/FileName. Azure's
    /// RequestFailedException reports a missing blob, or an insert over an existing one.
    /// </summary>
    public class UserSettingProfileRepository : IUserSettingProfileRepository
    {
        /// <summary>
        /// Container shared by all users' profiles, separated by the WebUserId prefix.
        /// </summary>
        public const string ContainerName = "usersettingprofiles";
        private readonly BlobServiceClient _blobServiceClient;

        public UserSettingProfileRepository(BlobServiceClient blobServiceClient)
        {
            _blobServiceClient = blobServiceClient;
        }

        public async Task InsertAsync(UserSettingProfileModel userSettingProfileModel)
        {
            // With overwrite false, a second insert at the same path fails instead of replacing
            // the file; null contents store an empty blob.
            await (await GetBlobAsync(userSettingProfileModel)).UploadAsync(new BinaryData(userSettingProfileModel.FileContents ?? []), overwrite: false);
        }

        public async Task<byte[]> GetFileContentsAsync(UserSettingProfileModel userSettingProfileModel)
        {
            // Loads the whole blob into memory before copying it to a byte array.
            return (await (await GetBlobAsync(userSettingProfileModel)).DownloadContentAsync()).Value.Content.ToArray();
        }

        public async Task UpdateAsync(UserSettingProfileModel userSettingProfileModel)
        {
            // With overwrite true, an update also creates the blob when none exists yet.
            await (await GetBlobAsync(userSettingProfileModel)).UploadAsync(new BinaryData(userSettingProfileModel.FileContents ?? []), overwrite: true);
        }

        public async Task DeleteAsync(UserSettingProfileModel userSettingProfileModel)
        {
            await (await GetBlobAsync(userSettingProfileModel)).DeleteAsync();
        }

        private async Task<BlobClient> GetBlobAsync(UserSettingProfileModel userSettingProfileModel)
        {
            var container = _blobServiceClient.GetBlobContainerClient(ContainerName);
            await container.CreateIfNotExistsAsync();
            // The three model parts joined with slashes, for example WebUserId/grids/layout.json.
            // An empty SubfolderPath leaves two adjacent slashes in the name. Because the
            // container is created here, even reads and deletes create it.
            return container.GetBlobClient($"{userSettingProfileModel.WebUserId}/{userSettingProfileModel.SubfolderPath}/{userSettingProfileModel.FileName}");
        }
    }
}

namespace mellevan.web.shared.repository.UnitOfWork
{
    /// <summary>
    /// Reads a web user's saved template configuration: the JSON blob WebUserId/FileName in the
    /// job blob configuration container; null when the user has none saved.
    /// </summary>
    public abstract class TemplateConfigurationUnitOfWork<TModel> where TModel : class
    {
        /// <summary>
        /// One container for all template kinds; subclasses differ only in file name and model
        /// type.
        /// </summary>
        public const string ContainerName = "jobblobconfiguration";
        private readonly BlobServiceClient _blobServiceClient;
        private readonly string _fileName;

        protected TemplateConfigurationUnitOfWork(BlobServiceClient blobServiceClient, string fileName)
        {
            _blobServiceClient = blobServiceClient;
            _fileName = fileName;
        }

        public async Task<TModel> GetByWebUserIdAsync(Guid webUserId)
        {
            var blob = _blobServiceClient.GetBlobContainerClient(ContainerName).GetBlobClient($"{webUserId}/{_fileName}");
            // The existence check and the download are separate calls, so a blob removed between
            // them makes the download throw.
            if (!await blob.ExistsAsync())
            {
                return null;
            }

            var content = await blob.DownloadContentAsync();
            // JsonSerializerOptions.Web reads camelCase property names, matches names without
            // regard to case and accepts numbers written as strings.
            return content.Value.Content.ToObjectFromJson<TModel>(JsonSerializerOptions.Web);
        }
    }

    /// <summary>
    /// Binds the scheduler model to its file name; Program's naming scan registers it under
    /// IGetSchedulerTemplateConfigurationUnitOfWork.
    /// </summary>
    public class GetSchedulerTemplateConfigurationUnitOfWork(BlobServiceClient blobServiceClient)
        : TemplateConfigurationUnitOfWork<SchedulerTemplateConfigurationModel>(blobServiceClient, "scheduler-template.json"), IGetSchedulerTemplateConfigurationUnitOfWork;

    /// <summary>
    /// Same as the scheduler template, but for the tooltip model and its own file.
    /// </summary>
    public class GetTooltipTemplateConfigurationUnitOfWork(BlobServiceClient blobServiceClient)
        : TemplateConfigurationUnitOfWork<TooltipTemplateConfigurationModel>(blobServiceClient, "tooltip-template.json"), IGetTooltipTemplateConfigurationUnitOfWork;
}
