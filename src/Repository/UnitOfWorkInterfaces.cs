using System.Globalization;
using mellevan.web.shared.contracts.models.PermissionGroup;
using mellevan.web.shared.models.JobBlobConfiguration;
using mellevan.web.shared.models.Jobs;

namespace mellevan.web.shared.repository.UnitOfWork.Interfaces
{
    /// <summary>
    /// Patches each job in the list; an unknown job id fails the whole edit.
    /// </summary>
    public interface IEditJobsUnitOfWork<TRepositoryManager>
    {
        Task<IList<JobModel>> EditJobsAsync(IList<JobPatchOperationModel> jobPatchOperationModels, Guid webUserId, CultureInfo cultureInfo);
    }

    /// <summary>
    /// Adds a new job built from the patch operations.
    /// </summary>
    public interface IAddJobUnitOfWork<TRepositoryManager>
    {
        Task<JobModel> AddJobAsync(JobPatchOperationModel jobPatchOperationModel);
    }

    /// <summary>
    /// Deletes a job; returns it with the jobs that lost their link to it.
    /// </summary>
    public interface IDeleteJobByIdUnitOfWork<TRepositoryManager>
    {
        Task<(JobModel, IList<JobModel>)> DeleteJobByIdAsync(Guid jobId);
    }

    /// <summary>
    /// Adds a child occurrence to a recurring job and patches the parent; returns child and parent.
    /// </summary>
    public interface IAddRecurringChildUnitOfWork<TRepositoryManager>
    {
        Task<(JobModel, JobModel)> AddRecurringChildAsync(Guid webUserId, CultureInfo cultureInfo, IList<JobPatchOperationModel> addJobPatchOperationModels, IList<JobPatchOperationModel> updateJobPatchOperationModels);
    }

    /// <summary>
    /// Removes one occurrence from a recurring job by adding its start to the exceptions.
    /// </summary>
    public interface IAddRecurrenceExceptionUnitOfWork<TRepositoryManager>
    {
        Task<JobModel> AddRecurrenceException(Guid parentJobId, DateTime startDate);
    }

    public interface IGetSchedulerTemplateConfigurationUnitOfWork
    {
        /// <summary>
        /// The web user's saved scheduler template configuration; null when none is saved.
        /// </summary>
        Task<SchedulerTemplateConfigurationModel> GetByWebUserIdAsync(Guid webUserId);
    }

    public interface IGetTooltipTemplateConfigurationUnitOfWork
    {
        /// <summary>
        /// The web user's saved tooltip template configuration; null when none is saved.
        /// </summary>
        Task<TooltipTemplateConfigurationModel> GetByWebUserIdAsync(Guid webUserId);
    }

    public interface IGetPermissionGroupUnitOfWork
    {
        Task<List<PermissionGroupGetResponseModel>> GetAllPermissionGroups();
    }

    public interface IAddPermissionGroupUnitOfWork
    {
        Task<PermissionGroupAndRolesModel> InsertGenericAsync(PermissionGroupAndRolesModel permissionGroupAndRolesModel);
    }

    public interface IUpdatePermissionGroupUnitOfWork
    {
        /// <summary>
        /// Renames the group and replaces its roles; an unknown group fails.
        /// </summary>
        Task<PermissionGroupAndRolesModel> UpdateGenericAsync(PermissionGroupAndRolesModel permissionGroupAndRolesModel);
    }

    public interface IDeletePermissionGroupUnitOfWork
    {
        /// <summary>
        /// Deletes the group and its roles; an unknown group fails.
        /// </summary>
        Task DeleteAsync(PermissionGroupAndRolesModel permissionGroupAndRolesModel);
    }
}

namespace mellevan.web.shared.repository.UnitOfWork.WebUserPermissions.Interfaces
{
    using mellevan.web.shared.models.WebUserPermissions;

    public interface IEditWebUserPermissionUnitOfWork<TRepositoryManager>
    {
        /// <summary>
        /// Stores the web user's permission record as edited.
        /// </summary>
        Task EditAsync(WebUserPermissionModel webUserPermissionModel);
    }
}

namespace mellevan.web.shared.repository.Managers.Interfaces
{
    using mellevan.web.shared.repository.Repositories.Interfaces;

    /// <summary>
    /// What a unit of work works over: the context and its repositories, saved in one transaction.
    /// </summary>
    public interface IAppRepositoryManager
    {
        AppDbContext Context { get; }

        IJobRepository JobRepository { get; }

        IPermissionGroupRepository PermissionGroupRepository { get; }

        IWebUserPermissionRepository WebUserPermissionRepository { get; }

        Task SaveAsync();
    }
}

namespace mellevan.web.shared.repository.Services.Interfaces
{
    using Microsoft.AspNetCore.JsonPatch;
    using mellevan.web.shared.repository.Models;

    /// <summary>
    /// Turns a job's patch operations into a JSON patch document and applies it.
    /// </summary>
    public interface IJsonPatchDocumentService
    {
        JsonPatchDocument<Job> CreateJobPatchDocument(JobPatchOperationModel jobPatchOperationModel, CultureInfo cultureInfo);

        Job ApplyJobPatch(Job job, JobPatchOperationModel jobPatchOperationModel, CultureInfo cultureInfo);
    }
}
