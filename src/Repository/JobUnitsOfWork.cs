/*
 * Job write operations, each a unit of work that loads or creates jobs, changes them through the
 * patch service, saves once through the repository manager and maps the result to JobModel. The
 * base class holds the shared services and three helpers: a lookup limited to jobs the web user
 * can see, a lookup by id with no visibility check, and creation of a new tracked job from patch
 * operations. Changes stay in the manager's context until SaveAsync. A not-found exception thrown
 * part-way through therefore returns before anything in that call is saved.
 */
using System.Globalization;
using AutoMapper;
using core.repositories.Exceptions;
using Microsoft.EntityFrameworkCore;
using mellevan.web.shared.models.Jobs;
using mellevan.web.shared.repository.Managers.Interfaces;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Services.Interfaces;
using mellevan.web.shared.repository.UnitOfWork.Interfaces;

namespace mellevan.web.shared.repository.UnitOfWork;

/// <summary>
/// Base of the job units of work: the repository manager, the patch service and the mapper.
/// </summary>
public abstract class JobUnitOfWorkBase
{
    protected readonly IAppRepositoryManager _repositoryManager;
    protected readonly IJsonPatchDocumentService _jsonPatchDocumentService;
    protected readonly IMapper _mapper;

    protected JobUnitOfWorkBase(IAppRepositoryManager repositoryManager, IJsonPatchDocumentService jsonPatchDocumentService, IMapper mapper)
    {
        _repositoryManager = repositoryManager;
        _jsonPatchDocumentService = jsonPatchDocumentService;
        _mapper = mapper;
    }

    /// <summary>
    /// The job, when it exists and the web user can see it.
    /// </summary>
    protected async Task<Job> GetVisibleJobAsync(Guid webUserId, Guid jobId)
    {
        // The visibility filter runs before the id match, so a job the user cannot see throws the
        // same not-found exception as one that does not exist.
        return await _repositoryManager.Context.VisibleTo<Job>(webUserId, job => job.CustomerId).FirstOrDefaultAsync(job => job.JobId == jobId)
            ?? throw new EntityNotFoundException(nameof(Job), jobId);
    }

    protected async Task<Job> GetJobAsync(Guid jobId)
    {
        // No visibility check applies here; the delete and recurrence-exception units of work,
        // which take no web user, use this lookup.
        return await _repositoryManager.JobRepository.GetByIdAsync(jobId) ?? throw new EntityNotFoundException(nameof(Job), jobId);
    }

    /// <summary>
    /// A new job, tracked for adding, built from the operations; its id is the model's or a new one.
    /// </summary>
    protected Job AddNewJob(JobPatchOperationModel jobPatchOperationModel, CultureInfo cultureInfo)
    {
        // Guid.Empty means the caller chose no id, so a new one is generated.
        var job = new Job { JobId = jobPatchOperationModel.JobId == Guid.Empty ? Guid.NewGuid() : jobPatchOperationModel.JobId };
        // The patch is applied before Add, so the job is tracked for insert with its patched
        // values in place.
        _jsonPatchDocumentService.ApplyJobPatch(job, jobPatchOperationModel, cultureInfo);
        _repositoryManager.Context.Jobs.Add(job);
        return job;
    }
}

public class EditJobsUnitOfWork(IAppRepositoryManager repositoryManager, IJsonPatchDocumentService jsonPatchDocumentService, IMapper mapper)
    : JobUnitOfWorkBase(repositoryManager, jsonPatchDocumentService, mapper), IEditJobsUnitOfWork<IAppRepositoryManager>
{
    public async Task<IList<JobModel>> EditJobsAsync(IList<JobPatchOperationModel> jobPatchOperationModels, Guid webUserId, CultureInfo cultureInfo)
    {
        var jobs = new List<Job>();
        // Jobs are looked up and patched one at a time in list order. The first id that is missing
        // or not visible throws, and the save below never runs.
        foreach (var jobPatchOperationModel in jobPatchOperationModels)
        {
            var job = await GetVisibleJobAsync(webUserId, jobPatchOperationModel.JobId);
            jobs.Add(_jsonPatchDocumentService.ApplyJobPatch(job, jobPatchOperationModel, cultureInfo));
        }

        // One save covers every patched job, so the edits are stored together or not at all.
        await _repositoryManager.SaveAsync();
        return _mapper.Map<IList<JobModel>>(jobs);
    }
}

public class AddJobUnitOfWork(IAppRepositoryManager repositoryManager, IJsonPatchDocumentService jsonPatchDocumentService, IMapper mapper)
    : JobUnitOfWorkBase(repositoryManager, jsonPatchDocumentService, mapper), IAddJobUnitOfWork<IAppRepositoryManager>
{
    /// <summary>
    /// The caller gives no culture, so text values are read in the invariant culture.
    /// </summary>
    public async Task<JobModel> AddJobAsync(JobPatchOperationModel jobPatchOperationModel)
    {
        var job = AddNewJob(jobPatchOperationModel, CultureInfo.InvariantCulture);
        await _repositoryManager.SaveAsync();
        return _mapper.Map<JobModel>(job);
    }
}

public class DeleteJobByIdUnitOfWork(IAppRepositoryManager repositoryManager, IJsonPatchDocumentService jsonPatchDocumentService, IMapper mapper)
    : JobUnitOfWorkBase(repositoryManager, jsonPatchDocumentService, mapper), IDeleteJobByIdUnitOfWork<IAppRepositoryManager>
{
    public async Task<(JobModel, IList<JobModel>)> DeleteJobByIdAsync(Guid jobId)
    {
        // The job is loaded first, so a missing id throws before any linked job is touched.
        var job = await GetJobAsync(jobId);
        // Passing true also fetches recurrence children, so both clones and occurrences lose their
        // link to the deleted job.
        var linkedJobs = await _repositoryManager.JobRepository.GetByCloneFromIdAsync(jobId, true);
        foreach (var linkedJob in linkedJobs)
        {
            // A job can be both a clone and a child of the deleted job, so each link is checked
            // and cleared on its own.
            if (linkedJob.CloneFromId == jobId) linkedJob.CloneFromId = null;
            if (linkedJob.RecurrenceId == jobId) linkedJob.RecurrenceId = null;
        }

        // The removal and the cleared links go into the same save; the cleared jobs are returned
        // so callers can refresh them.
        _repositoryManager.Context.Jobs.Remove(job);
        await _repositoryManager.SaveAsync();
        return (_mapper.Map<JobModel>(job), _mapper.Map<IList<JobModel>>(linkedJobs));
    }
}

public class AddRecurringChildUnitOfWork(IAppRepositoryManager repositoryManager, IJsonPatchDocumentService jsonPatchDocumentService, IMapper mapper)
    : JobUnitOfWorkBase(repositoryManager, jsonPatchDocumentService, mapper), IAddRecurringChildUnitOfWork<IAppRepositoryManager>
{
    /// <summary>
    /// The first update model names and changes the parent; the first add model builds the child.
    /// </summary>
    public async Task<(JobModel, JobModel)> AddRecurringChildAsync(Guid webUserId, CultureInfo cultureInfo, IList<JobPatchOperationModel> addJobPatchOperationModels, IList<JobPatchOperationModel> updateJobPatchOperationModels)
    {
        // First() throws when the list is empty, and any update or add models after the first are
        // ignored.
        var parentPatch = updateJobPatchOperationModels.First();
        var parent = _jsonPatchDocumentService.ApplyJobPatch(await GetVisibleJobAsync(webUserId, parentPatch.JobId), parentPatch, cultureInfo);
        var child = AddNewJob(addJobPatchOperationModels.First(), cultureInfo);
        // RecurrenceId is set after the patch, so it overrides any value for it in the add
        // operations.
        child.RecurrenceId = parent.JobId;

        await _repositoryManager.SaveAsync();
        return (_mapper.Map<JobModel>(child), _mapper.Map<JobModel>(parent));
    }
}

public class AddRecurrenceExceptionUnitOfWork(IAppRepositoryManager repositoryManager, IJsonPatchDocumentService jsonPatchDocumentService, IMapper mapper)
    : JobUnitOfWorkBase(repositoryManager, jsonPatchDocumentService, mapper), IAddRecurrenceExceptionUnitOfWork<IAppRepositoryManager>
{
    /// <summary>
    /// Appends the occurrence's start (yyyyMMddTHHmmss) to the comma-separated exceptions.
    /// </summary>
    public async Task<JobModel> AddRecurrenceException(Guid parentJobId, DateTime startDate)
    {
        var parent = await GetJobAsync(parentJobId);
        // The literal T sits between date and time, so an occurrence at 09:30:00 ends in
        // "T093000". The DateTime kind is not considered and no zone suffix is written.
        var exception = startDate.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture);
        // A null or empty list becomes just this value; otherwise the value is appended after a
        // comma. Duplicates are not checked, so adding the same start twice stores it twice.
        parent.RecurrenceException = string.IsNullOrEmpty(parent.RecurrenceException) ? exception : parent.RecurrenceException + "," + exception;

        await _repositoryManager.SaveAsync();
        return _mapper.Map<JobModel>(parent);
    }
}
