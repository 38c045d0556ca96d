using core.repositories.Interfaces;
using mellevan.web.shared.models.Settings;
using mellevan.web.shared.repository.Models;

namespace mellevan.web.shared.repository.Repositories.Interfaces;

public interface IJobRepository : IRepositoryRead<Job, Guid>
{
    /// <summary>
    /// The web user's jobs that overlap the range, one batch of the ordered result. Parked jobs
    /// (no engineer) only when parkUserEnabled; recurring series only when includeRecurring.
    /// </summary>
    Task<IEnumerable<Job>> GetJobsByStartDateEndDateAsync(Guid webUserId, DateTime startDate, DateTime endDate, int batchNumber, bool parkUserEnabled, bool includeRecurring);

    /// <summary>
    /// The web user's recurring series that can have an occurrence in the range, one batch of them.
    /// </summary>
    Task<IEnumerable<Job>> GetRecurringJobsAsync(Guid webUserId, DateTime startDate, DateTime endDate, int batchNumber, bool parkUserEnabled);

    /// <summary>
    /// The jobs cloned from a job; with includeRecurrenceChildren, also the children of the
    /// recurring job.
    /// </summary>
    Task<List<Job>> GetByCloneFromIdAsync(Guid jobId, bool includeRecurrenceChildren);

    /// <summary>
    /// The next free client reference for the prefix, as PREFIX-N.
    /// </summary>
    Task<string> GetNextClientRefNumberPrefixToUseAsync(string prefix);
}

public interface IPermissionGroupRepository : IRepositoryRead<PermissionGroup, Guid>
{
    Task<List<PermissionGroup>> GetAllWithRolesAsync();

    Task<PermissionGroup?> GetWithRolesAsync(Guid permissionGroupId);
}

public interface IPermissionRepository : IRepositoryRead<UserPermissionConfig, Guid>
{
    /// <summary>
    /// The web user's navigation settings on this server instance; null when none are stored.
    /// </summary>
    Task<UserPermissionConfig?> GetUserPermissionConfig(Guid webUserId, string instanceName);
}

public interface IDocStoreRepository : IRepositoryRead<DocStoreCategory, Guid>
{
    Task<IEnumerable<DocStoreCategory>> GetDocStoreCategoriesAsync();

    /// <summary>
    /// Stores the file as a blob named after the resource; returns the blob's URI.
    /// </summary>
    Task<string> UploadAsync(Guid resourceId, byte[] fileContents, string mimeType);
}

/// <summary>
/// Profile files in blob storage at WebUserId/SubfolderPath/FileName.
/// </summary>
public interface IUserSettingProfileRepository
{
    Task InsertAsync(UserSettingProfileModel userSettingProfileModel);

    Task<byte[]> GetFileContentsAsync(UserSettingProfileModel userSettingProfileModel);

    Task UpdateAsync(UserSettingProfileModel userSettingProfileModel);

    Task DeleteAsync(UserSettingProfileModel userSettingProfileModel);
}
