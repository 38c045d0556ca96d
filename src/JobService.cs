/*
 * Serves job data to callers and runs job changes. Reads ask the job repository for jobs, map them
 * to JobModel and drop any whose recurrence rule contains "RRULE". Edit, add, add-recurring-child,
 * delete and remove-instance calls each hand their work to a dedicated unit of work. Their
 * response echoes RequestId and Revision and starts with Success true; it flips to false, with a
 * message in Errors, when a caught exception occurs or when edit, add or add-child gets no patch
 * data. The service also builds sorted engineer and team lists, optionally adding a synthetic
 * "park user". It proposes ClientRefNo and ClientPO values for new and cloned jobs, gated by the
 * current user's permissions.
 */
using AutoMapper;
using core.repositories;
using core.repositories.Interfaces;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.contracts.models.Jobs;
using mellevan.web.shared.models.Jobs;
using mellevan.web.shared.repository.Repositories.Interfaces;
using mellevan.web.shared.services.interfaces;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using mellevan.web.shared.repository.Managers.Interfaces;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.UnitOfWork.Interfaces;
using mellevan.web.shared.repository.Services.Interfaces;

namespace mellevan.web.shared.contracts.Services
{
    /// <summary>
    /// Holds no per-request state of its own; every field is an injected collaborator, so one
    /// instance can serve calls in any order.
    /// </summary>
    public class JobService : ServiceBase, IJobServiceContract
    {
        private readonly ILogger<JobService> _logger;

        /// <summary>
        /// Read-side repositories: jobs for queries and clone lookups, engineers and teams for
        /// assignee lists, web users for the ClientRefNo prefix.
        /// </summary>
        private readonly IJobRepository _jobRepository;
        private readonly IEngineerRepository _engineerRepository;
        private readonly ITeamRepository _teamRepository;
        private readonly IWebUserRepository _webUserRepository;

        /// <summary>
        /// Supplies permission checks and the culture name; permission checks are awaited afresh on
        /// each call rather than cached.
        /// </summary>
        private readonly ICurrentUserService _currentUserService;
        private readonly IUserLanguageService _userLanguageService;

        /// <summary>
        /// Each unit of work carries out one kind of job change; this class only wraps their
        /// results and exceptions in response models.
        /// </summary>
        private readonly IEditJobsUnitOfWork<IAppRepositoryManager> _editJobsUnitOfWork;
        private readonly IAddJobUnitOfWork<IAppRepositoryManager> _addJobUnitOfWork;
        private readonly IDeleteJobByIdUnitOfWork<IAppRepositoryManager> _deleteJobByIdUnitOfWork;
        private readonly IAddRecurringChildUnitOfWork<IAppRepositoryManager> _addRecurringChildUnitOfWork;
        private readonly IAddRecurrenceExceptionUnitOfWork<IAppRepositoryManager> _addRecurrenceExceptionUnitOfWork;
        private readonly IJsonPatchDocumentService _jsonPatchDocumentService;

        /// <summary>
        /// Stores the dependencies; the mapper goes to ServiceBase, which provides the _mapper
        /// field used by the read methods.
        /// </summary>
        public JobService(
            IJobRepository jobRepository,
            IEngineerRepository engineerRepository,
            ITeamRepository teamRepository,
            IWebUserRepository webUserRepository,
            ICurrentUserService currentUserService,
            IUserLanguageService userLanguageService,
            IEditJobsUnitOfWork<IAppRepositoryManager> editJobsUnitOfWork,
            IAddJobUnitOfWork<IAppRepositoryManager> addJobUnitOfWork,
            IDeleteJobByIdUnitOfWork<IAppRepositoryManager> deleteJobUnitOfWork,
            IAddRecurringChildUnitOfWork<IAppRepositoryManager> addRecurringChildUnitOfWork,
            IAddRecurrenceExceptionUnitOfWork<IAppRepositoryManager> addRecurrenceExceptionUnitOfWork,
            IJsonPatchDocumentService jsonPatchDocumentService,
            IMapper mapper,
            ILogger<JobService> logger
        ) : base(mapper)
        {
            _jobRepository = jobRepository;
            _engineerRepository = engineerRepository;
            _teamRepository = teamRepository;
            _webUserRepository = webUserRepository;

            _currentUserService = currentUserService;
            _userLanguageService = userLanguageService;
            _editJobsUnitOfWork = editJobsUnitOfWork;
            _addJobUnitOfWork = addJobUnitOfWork;
            _deleteJobByIdUnitOfWork = deleteJobUnitOfWork;
            _addRecurringChildUnitOfWork = addRecurringChildUnitOfWork;
            _addRecurrenceExceptionUnitOfWork = addRecurrenceExceptionUnitOfWork;
            _jsonPatchDocumentService = jsonPatchDocumentService;
            _logger = logger;
        }

        /// <summary>
        /// The park-user permission is resolved before the query and passed as a flag, so the
        /// repository decides how park-user jobs are treated. IncludeRecurring is passed straight
        /// through.
        /// </summary>
        public async Task<JobResponseModel> GetJobsByStartDateEndDateAsync(JobRequestModel jobRequestModel)
        {
            //This will load the jobs from the database and organize them for different display (can be different from how 
            //they actually are loaded into the DB due to repeating jobs etc.)
            IEnumerable<Job>
                jobs = await _jobRepository.GetJobsByStartDateEndDateAsync(
                    jobRequestModel.WebUserId,
                    jobRequestModel.StartDate,
                    jobRequestModel.EndDate,
                    jobRequestModel.BatchNumber,
                    await ParkUserIsEnabledAsync(),
                    jobRequestModel.IncludeRecurring)
                ;

            IEnumerable<JobModel>
                jobModels = _mapper.Map<IEnumerable<JobModel>>(jobs);

            // Jobs are mapped first and filtered afterwards, so the "RRULE" check runs on
            // JobModel.RecurrenceRule, not on the entity.
            jobModels = RemoveRecurringJobsWithObsoleteRules(jobModels);

            return new JobResponseModel
            {
                Jobs = jobModels
            };
        }

        /// <summary>
        /// Same flow as GetJobsByStartDateEndDateAsync, but uses the recurring-jobs query, which
        /// takes no include-recurring flag.
        /// </summary>
        public async Task<JobResponseModel> GetRecurringJobsAsync(JobRequestModel jobRequestModel)
        {
            //This will load the jobs from the database and organize them for different display (can be different from how 
            //they actually are loaded into the DB due to repeating jobs etc.)
            IEnumerable<Job>
                jobs = await _jobRepository.GetRecurringJobsAsync(
                    jobRequestModel.WebUserId,
                    jobRequestModel.StartDate,
                    jobRequestModel.EndDate,
                    jobRequestModel.BatchNumber,
                    await ParkUserIsEnabledAsync())
                ;

            IEnumerable<JobModel>
                jobModels = _mapper.Map<IEnumerable<JobModel>>(jobs);

            jobModels = RemoveRecurringJobsWithObsoleteRules(jobModels);

            return new JobResponseModel
            {
                Jobs = jobModels
            };
        }

        /// <summary>
        /// Success starts true and is only cleared by the empty-input check or the catch block.
        /// </summary>
        public async Task<EditJobsResponseModel> EditAsync(EditJobsRequestModel editJobsRequestModel)
        {
            EditJobsResponseModel
                editJobsResponseModel = new EditJobsResponseModel
                {
                    Success = true,
                    RequestId = editJobsRequestModel.RequestId,
                    Revision = editJobsRequestModel.Revision
                };

            // A null or empty operation list returns at once, without resolving the culture or
            // touching the unit of work.
            if (editJobsRequestModel.jobPatchOperationModels == null ||
                !editJobsRequestModel.jobPatchOperationModels.Any())
            {
                _logger.LogWarning("No Job information can be found. Cannot update Jobs.");
                editJobsResponseModel.Success = false;
                editJobsResponseModel.Errors.Add("No Job information can be found. Cannot update Jobs.");
                return editJobsResponseModel;
            }

            try
            {
                // The culture is built inside the try, so an unknown culture name from the current
                // user ends up in Errors instead of escaping the method.
                CultureInfo
                    cultureInfo = await GetCultureInfoAsync();

                editJobsResponseModel.JobsUpdatedResult = await _editJobsUnitOfWork.EditJobsAsync(
                    editJobsRequestModel.jobPatchOperationModels,
                    editJobsRequestModel.WebUserId,
                    cultureInfo
                );
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, "Failed to update jobs.");
                editJobsResponseModel.Success = false;
                // The exception message is appended to a fixed prefix, e.g. "Edit Job Failed: "
                // followed by the message text.
                editJobsResponseModel.Errors.Add("Edit Job Failed: " + exception.Message);
            }

            return editJobsResponseModel;
        }

        /// <summary>
        /// Unlike EditAsync, no culture is resolved here; the unit of work receives a single patch
        /// operation only.
        /// </summary>
        public async Task<AddJobResponseModel> AddAsync(AddJobRequestModel addJobRequestModel)
        {
            AddJobResponseModel addJobResponseModel = new AddJobResponseModel
            {
                RequestId = addJobRequestModel.RequestId,
                Revision = addJobRequestModel.Revision,
                Success = true
            };

            if (addJobRequestModel.JobPatchOperationModels == null ||
                !addJobRequestModel.JobPatchOperationModels.Any())
            {
                _logger.LogWarning("No Job information can be found. Cannot add Job.");
                addJobResponseModel.Success = false;
                addJobResponseModel.Errors.Add("No Job information can be found. Cannot add Job.");
                return addJobResponseModel;
            }

            try
            {
                // Only the first operation in the list is passed on; any later entries in
                // JobPatchOperationModels are not read by this method.
                addJobResponseModel.JobAddedResult = await _addJobUnitOfWork.AddJobAsync(
                    addJobRequestModel.JobPatchOperationModels?.FirstOrDefault());
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, "Failed to Add job.");
                addJobResponseModel.Success = false;
                addJobResponseModel.Errors.Add("Add Job Failed: " + exception.Message);
            }

            return addJobResponseModel;
        }

        public async Task<AddRecurringChildJobResponseModel>
            AddRecurringChildJobAsync(AddRecurringChildJobRequestModel addRecurringChildJobRequestModel)
        {
            AddRecurringChildJobResponseModel addRecurringChildJobResponseModel = new AddRecurringChildJobResponseModel
            {
                RequestId = addRecurringChildJobRequestModel.RequestId,
                Revision = addRecurringChildJobRequestModel.Revision,
                Success = true
            };

            // Both lists must be non-empty: the add list describes the new child job and the
            // update list the parent. If either is missing, the method stops before the unit of
            // work runs.
            if (addRecurringChildJobRequestModel.AddJobPatchOperationModels == null ||
                !addRecurringChildJobRequestModel.AddJobPatchOperationModels.Any() ||
                addRecurringChildJobRequestModel.UpdateJobPatchOperationModels == null ||
                !addRecurringChildJobRequestModel.UpdateJobPatchOperationModels.Any()
            )
            {
                _logger.LogWarning(
                    "No appropriate Job information can be found. Cannot add recurring child Job.");
                addRecurringChildJobResponseModel.Success = false;
                addRecurringChildJobResponseModel.Errors.Add(
                    "No appropriate Job information can be found. Cannot add recurring child Job.");
                return addRecurringChildJobResponseModel;
            }

            try
            {
                // The unit of work returns a tuple that is deconstructed straight into the child
                // result and the parent result on the response.
                CultureInfo
                    cultureInfo = await GetCultureInfoAsync();

                (addRecurringChildJobResponseModel.ChildJobAddedResult,
                    addRecurringChildJobResponseModel.ParentJobResult) =
                    await _addRecurringChildUnitOfWork.AddRecurringChildAsync(
                        addRecurringChildJobRequestModel.WebUserId,
                        cultureInfo,
                        addRecurringChildJobRequestModel.AddJobPatchOperationModels,
                        addRecurringChildJobRequestModel.UpdateJobPatchOperationModels);
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, "Failed to Add a recurrence job child.");
                addRecurringChildJobResponseModel.Success = false;
                addRecurringChildJobResponseModel.Errors.Add("Add Recurrence Job Child Failed: " + exception.Message);
            }

            return addRecurringChildJobResponseModel;
        }

        /// <summary>
        /// There is no input check here, so any JobId, including Guid.Empty, goes to the unit of
        /// work; any failure it raises is reported through the catch block.
        /// </summary>
        public async Task<DeleteJobByIdResponseModel> DeleteByIdAsync(DeleteJobByIdRequestModel deleteJobByIdRequestModel)
        {
            DeleteJobByIdResponseModel deleteJobByIdResponseModel = new DeleteJobByIdResponseModel
            {
                RequestId = deleteJobByIdRequestModel.RequestId,
                Revision = deleteJobByIdRequestModel.Revision,
                Success = true
            };

            try
            {
                (deleteJobByIdResponseModel.JobDeletedResult,
                    deleteJobByIdResponseModel.JobsUpdatedResult) =
                    await _deleteJobByIdUnitOfWork.DeleteJobByIdAsync(deleteJobByIdRequestModel.JobId);
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, "Failed to Delete job.");
                deleteJobByIdResponseModel.Success = false;
                deleteJobByIdResponseModel.Errors.Add("Delete Job Failed: " + exception.Message);
            }

            return deleteJobByIdResponseModel;
        }

        /// <summary>
        /// Engineers and teams are loaded for the requesting web user and mapped. The park user,
        /// when enabled, is appended before sorting, so it lands among the engineers alphabetically
        /// by its localized label.
        /// </summary>
        public async Task<GetAssigneesForJobResponseModel> GetAssigneesForJobAsync(
            GetAssigneesForJobRequestModel getAssigneesForJobRequestModel)
        {
            JobAssigneesModel jobAssigneesModel = new JobAssigneesModel();

            jobAssigneesModel.Engineers = _mapper.Map<IList<EngineerModel>>(
                await _engineerRepository.GetAllByWebUserAsync(getAssigneesForJobRequestModel.WebUserId));

            jobAssigneesModel.Teams
                = _mapper.Map<IList<TeamModel>>(await _teamRepository.GetAllByWebUserAsync(getAssigneesForJobRequestModel.WebUserId));

            jobAssigneesModel = await ConditionallyUpdateAssigneeModelWithParkUserAsync(jobAssigneesModel);

            // ToList turns the sorted sequences back into lists so the model holds concrete IList
            // values.
            jobAssigneesModel.Engineers = jobAssigneesModel.Engineers
                .OrderBy(engineer => engineer.EngineerName)
                .ToList();

            jobAssigneesModel.Teams = jobAssigneesModel.Teams
                .OrderBy(team => team.TeamName)
                .ToList();

            return new GetAssigneesForJobResponseModel
            {
                JobAssignees =
                    jobAssigneesModel
            };
        }

        /// <summary>
        /// Removing one instance of a recurring job does not delete a job. It records a recurrence
        /// exception for the parent at the given StartDate through the unit of work.
        /// </summary>
        public async Task<RemoveRecurringJobInstanceResponseModel> RemoveRecurringJobInstanceAsync(
            RemoveRecurringJobInstanceRequestModel requestModel)
        {
            RemoveRecurringJobInstanceResponseModel responseModel = new RemoveRecurringJobInstanceResponseModel
            {
                RequestId = requestModel.RequestId,
                Revision = requestModel.Revision,
                Success = true
            };

            try
            {
                responseModel.JobResult =
                    await _addRecurrenceExceptionUnitOfWork.AddRecurrenceException(
                        requestModel.ParentJobId,
                        requestModel.StartDate);
            }
            catch (Exception exception)
            {
                _logger.LogError(exception, "Failed to Add a recurrence job exception.");
                responseModel.Success = false;
                responseModel.Errors.Add("Add Recurrence Job Exception Failed: " + exception.Message);
            }

            return responseModel;
        }

        /// <summary>
        /// Each field is generated only when the current user holds the matching permission;
        /// otherwise it keeps the value the new response model starts with.
        /// </summary>
        public async Task<AutoGenerateNewJobDataResponseModel> AutoGenerateNewJobDataAsync(
            AutoGenerateNewJobDataRequestModel autoGenerateNewJobDataRequestModel)
        {
            AutoGenerateNewJobDataResponseModel
                autoGeneratedNewJobDataResponseModel = new AutoGenerateNewJobDataResponseModel();

            if (await _currentUserService.CurrentUserHasPermission("Job.ClientRefNo.AutoCreate"))
            {
                autoGeneratedNewJobDataResponseModel.NewJobGeneratedDataModel.ClientRefNo =
                    await GenerateClientRefNoAsync(autoGenerateNewJobDataRequestModel.WebUserId);
            }

            // ClientPO copies whatever ClientRefNo holds at this point. Without the RefNo
            // permission that is the model's initial value, not a generated number.
            if (await _currentUserService.CurrentUserHasPermission("Job.ClientPO.AutoCreate"))
            {
                autoGeneratedNewJobDataResponseModel.NewJobGeneratedDataModel.ClientPO =
                    autoGeneratedNewJobDataResponseModel.NewJobGeneratedDataModel.ClientRefNo;

            }

            return autoGeneratedNewJobDataResponseModel;
        }

        /// <summary>
        /// Validation runs first and any failure returns the response untouched. After that
        /// ClientPO is generated before ClientRefNo, and either step can still set Success to
        /// false.
        /// </summary>
        public async Task<AutoGenerateCloneJobDataResponseModel> AutoGenerateCloneJobDataAsync(
            AutoGenerateCloneJobDataRequestModel autoGenerateCloneJobDataRequestModel)
        {
            AutoGenerateCloneJobDataResponseModel
                autoGeneratedCloneJobDataResponseModel = new AutoGenerateCloneJobDataResponseModel();

            await ValidateForAutoGeneratedCloneJobData(autoGenerateCloneJobDataRequestModel,
                autoGeneratedCloneJobDataResponseModel);

            if (!autoGeneratedCloneJobDataResponseModel.Success)
                return autoGeneratedCloneJobDataResponseModel;

            autoGeneratedCloneJobDataResponseModel.CloneJobGeneratedData.ClientPO =
                await GenerateClientPOForClonedJobAsync(autoGenerateCloneJobDataRequestModel.JobId,
                    autoGeneratedCloneJobDataResponseModel);

            autoGeneratedCloneJobDataResponseModel.CloneJobGeneratedData.ClientRefNo =
                await GenerateClientRefNoForClonedJobAsync(autoGenerateCloneJobDataRequestModel.JobId,
                    autoGeneratedCloneJobDataResponseModel);

            return autoGeneratedCloneJobDataResponseModel;
        }

        /// <summary>
        /// An empty JobId or a missing job stops validation early. The two blank-value checks both
        /// run, so a job missing both values reports two errors.
        /// </summary>
        private async Task ValidateForAutoGeneratedCloneJobData(
            AutoGenerateCloneJobDataRequestModel autoGenerateCloneJobDataRequestModel,
            AutoGenerateCloneJobDataResponseModel autoGenerateCloneJobDataResponseModel)
        {
            if (autoGenerateCloneJobDataRequestModel.JobId == Guid.Empty)
            {
                autoGenerateCloneJobDataResponseModel.Success = false;
                autoGenerateCloneJobDataResponseModel.Errors.Add(
                    "The JobId has not been provided when attempting to auto generate the clone data.");
                return;
            }

            Job
                jobToClone = await _jobRepository.GetByIdAsync(autoGenerateCloneJobDataRequestModel.JobId);

            if (jobToClone == null)
            {
                autoGenerateCloneJobDataResponseModel.Success = false;
                autoGenerateCloneJobDataResponseModel.Errors.Add("Cannot find the Job to clone.");
                return;
            }

            // Each blank-value check applies only when its auto-create permission is held; a job
            // with a blank ClientPO passes if the user cannot auto-create a PO.
            bool
                jobClientPOAutoCreate = await _currentUserService.CurrentUserHasPermission("Job.ClientPO.AutoCreate"),
                jobClientRefNoAutoCreate =
                    await _currentUserService.CurrentUserHasPermission("Job.ClientRefNo.AutoCreate");

            if (jobClientPOAutoCreate && string.IsNullOrWhiteSpace(jobToClone.ClientPO))
            {
                autoGenerateCloneJobDataResponseModel.Success = false;
                autoGenerateCloneJobDataResponseModel.Errors.Add("The Job to clone does not have a valid ClientPO.");
            }

            if (jobClientRefNoAutoCreate && string.IsNullOrWhiteSpace(jobToClone.ClientRefNo))
            {
                autoGenerateCloneJobDataResponseModel.Success = false;
                autoGenerateCloneJobDataResponseModel.Errors.Add("The Job to clone does not have a valid ClientRefNo.");
            }
        }

        /// <summary>
        /// Returns an empty string when the user lacks the PO permission. Otherwise it reloads the
        /// job and appends "(n)" to its ClientPO, where n is one more than the highest suffix
        /// already used by jobs cloned from it.
        /// </summary>
        private async Task<string> GenerateClientPOForClonedJobAsync(Guid jobId,
            AutoGenerateCloneJobDataResponseModel autoGenerateCloneJobDataResponseModel)
        {
            if (!await _currentUserService.CurrentUserHasPermission("Job.ClientPO.AutoCreate"))
                return string.Empty;

            Job
                jobToClone = await _jobRepository.GetByIdAsync(jobId);

            if (jobToClone == null)
            {
                autoGenerateCloneJobDataResponseModel.Success = false;
                autoGenerateCloneJobDataResponseModel.Errors.Add(
                    "Cannot find the Job to clone while generating the ClientPO.");
                return string.Empty;
            }

            // Looks up jobs whose clone source is this job; their ClientPO values, ignoring blank
            // ones, are the numbers already used.
            List<Job>
                cloneJobsByCloneFromId = await _jobRepository.GetByCloneFromIdAsync(jobId, false);

            List<string>
                existingClientPOs = cloneJobsByCloneFromId
                    .Where(job => !string.IsNullOrWhiteSpace(job.ClientPO))
                    .Select(job => job.ClientPO)
                    .ToList();

            int
                cloneSuffix = 1;

            // Example: ClientPO "PO-7" with no clones carrying a PO returns "PO-7(1)".
            if (!existingClientPOs.Any())
                return jobToClone.ClientPO + $"({cloneSuffix})";

            // Validation has already required a non-blank ClientPO under this permission, so the
            // escaped value is a real literal pattern.
            string
                regexEscapedClientPo = await EscapeCharactersForNumericalRegexLookupAsync(jobToClone.ClientPO);

            // A clone counts when the escaped base followed by "(digits)" occurs anywhere in it,
            // case-insensitively, since the pattern is not anchored. RightToLeft reads the last
            // "(n)" in the string. Example: clones "PO-7(1)", "po-7(3)" and "X1" give 1 and 3, so
            // the maximum is 3. A suffix too large for int makes Convert.ToInt32 throw.
            int?
                highestCloneNumberFromExistingClientPOs = existingClientPOs
                    .Where(clientPo =>
                        Regex.Match(clientPo, regexEscapedClientPo + @"\([0-9]+\)",
                            RegexOptions.IgnoreCase).Success)
                    .Select(clientPo =>
                        Convert.ToInt32(Regex.Match(clientPo, @"\([0-9]+\)", RegexOptions.RightToLeft).Value
                            .Trim(new[] { '(', ')' })))
                    .OrderByDescending(clientPo => clientPo)
                    .FirstOrDefault();

            if (highestCloneNumberFromExistingClientPOs == null)
                return jobToClone.ClientPO + $"({cloneSuffix})";

            // Continuing the example, 3 + 1 gives "PO-7(4)". When no clone matches, FirstOrDefault
            // yields 0 and the result is "PO-7(1)".
            highestCloneNumberFromExistingClientPOs = highestCloneNumberFromExistingClientPOs + 1;

            return jobToClone.ClientPO + $"({highestCloneNumberFromExistingClientPOs})";
        }

        /// <summary>
        /// Same algorithm as GenerateClientPOForClonedJobAsync, applied to ClientRefNo and gated by
        /// the ClientRefNo auto-create permission.
        /// </summary>
        private async Task<string> GenerateClientRefNoForClonedJobAsync(Guid jobId,
            AutoGenerateCloneJobDataResponseModel autoGenerateCloneJobDataResponseModel)
        {
            if (!await _currentUserService.CurrentUserHasPermission("Job.ClientRefNo.AutoCreate"))
                return string.Empty;

            var jobToClone = await _jobRepository.GetByIdAsync(jobId);

            if (jobToClone == null)
            {
                autoGenerateCloneJobDataResponseModel.Success = false;
                autoGenerateCloneJobDataResponseModel.Errors.Add(
                    "Cannot find the Job to clone while generating the ClientRefNo.");
                return string.Empty;
            }

            List<Job>
                cloneJobsByCloneFromId = await _jobRepository.GetByCloneFromIdAsync(jobId, false);

            List<string>
                existingClientRefNos = cloneJobsByCloneFromId
                    .Where(job => !string.IsNullOrWhiteSpace(job.ClientRefNo))
                    .Select(job => job.ClientRefNo)
                    .ToList();

            int
                cloneSuffix = 1;

            // Example: ClientRefNo "R100" with no clones carrying a RefNo returns "R100(1)".
            if (!existingClientRefNos.Any())
                return jobToClone.ClientRefNo + $"({cloneSuffix})";

            string
                regexEscapedClientRefNo = await EscapeCharactersForNumericalRegexLookupAsync(jobToClone.ClientRefNo);

            // Example: clones "R100(2)" and "R100(5)" give 5, so the method returns "R100(6)". The
            // last "(n)" in each matching value is the one read.
            int?
                highestCloneNumberFromExistingClientRefNos = existingClientRefNos
                    .Where(clientRefNo =>
                        Regex.Match(clientRefNo, regexEscapedClientRefNo + @"\([0-9]+\)",
                            RegexOptions.IgnoreCase).Success)
                    .Select(clientRefNo =>
                        Convert.ToInt32(Regex.Match(clientRefNo, @"\([0-9]+\)", RegexOptions.RightToLeft)
                            .Value.Trim(new[]
                            {
                                '(', ')'
                            })))
                    .OrderByDescending(clientRefNo => clientRefNo)
                    .FirstOrDefault();

            if (highestCloneNumberFromExistingClientRefNos == null)
                return jobToClone.ClientRefNo + $"({cloneSuffix})";

            highestCloneNumberFromExistingClientRefNos = highestCloneNumberFromExistingClientRefNos + 1;

            return jobToClone.ClientRefNo + $"({highestCloneNumberFromExistingClientRefNos})";
        }

        /// <summary>
        /// Returns an empty string when no web user id is given or the user cannot be found.
        /// Otherwise the user's JobClientRefNoPrefix is turned into a string, and the repository
        /// picks the next reference number for that prefix.
        /// </summary>
        private async Task<string> GenerateClientRefNoAsync(Guid? webUserId)
        {
            if (!webUserId.HasValue)
                return string.Empty;

            WebUser? webUser = await _webUserRepository.GetByIdAsync(webUserId.Value);

            if (webUser is null)
                return string.Empty;

            string prefix = webUser.JobClientRefNoPrefix.ToString();
            return await _jobRepository.GetNextClientRefNumberPrefixToUseAsync(prefix);
        }

        /// <summary>
        /// Reads only the segment after the first hyphen and returns it plus one. "ABC-41" gives
        /// "42", and "A-5-9" gives "6". No hyphen, a non-numeric segment ("ABC-x" parses to 0), or
        /// zero or a negative number gives an empty string.
        /// </summary>
        private static string GetSuffixFromClientRefNoOrPo(string input)
        {
            var parts = input.Split('-');
            if (parts.Length > 1)
            {
                int.TryParse(parts[1], out int lastPart);
                if (lastPart > 0)
                {
                    lastPart++;
                    return lastPart.ToString();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Contains no await, so it completes synchronously. The CultureInfo constructor throws for
        /// an unknown culture name, which is why callers call it inside their try blocks.
        /// </summary>
        public async Task<CultureInfo> GetCultureInfoAsync()
        {
            return new CultureInfo(_currentUserService.GetCurrentUserCulture());
        }

        /// <summary>
        /// Changes the passed model in place by adding to its Engineers list, then returns the same
        /// instance.
        /// </summary>
        private async Task<JobAssigneesModel> ConditionallyUpdateAssigneeModelWithParkUserAsync(
            JobAssigneesModel jobAssigneesModel)
        {
            if (await ParkUserIsEnabledAsync())
            {
                jobAssigneesModel.Engineers.Add(await GetParkUserAsync());
            }

            return jobAssigneesModel;
        }

        /// <summary>
        /// The park user is built here, not loaded: it is active, visible on job creation, uses
        /// Guid.Empty as its id and takes its name from a localized resource.
        /// </summary>
        private async Task<EngineerModel> GetParkUserAsync()
        {
            return new EngineerModel
            {
                Active = true,
                EngineerName = await _userLanguageService.GetResourceByNameAsync("page.job.advancedEditor.parkUserLabel"),
                EngineerId = Guid.Empty,
                VisibleOnCreateJob = true
            };
        }

        /// <summary>
        /// This one permission both shapes the job queries and decides whether the park user joins
        /// the assignee list.
        /// </summary>
        private async Task<bool> ParkUserIsEnabledAsync()
        {
            return await _currentUserService.CurrentUserHasPermission("System.IsParkUserEnabled");
        }

        /// <summary>
        /// Keeps a job when its rule is null or lacks "RRULE" in any letter case;
        /// "RRULE:FREQ=DAILY" is dropped. Where is deferred, so the filter runs whenever the
        /// returned Jobs are enumerated.
        /// </summary>
        private IEnumerable<JobModel> RemoveRecurringJobsWithObsoleteRules(IEnumerable<JobModel> originalJobs)
        {
            return originalJobs.Where(
                jobModel =>
                    jobModel.RecurrenceRule == null
                    || !jobModel.RecurrenceRule.Contains("RRULE", StringComparison.CurrentCultureIgnoreCase)
            );
        }

        /// <summary>
        /// Null or whitespace input is returned unchanged. Otherwise Regex.Escape makes
        /// metacharacters literal, so "PO.1(a)" becomes "PO\.1\(a\)" and the dot and parentheses
        /// are not read as pattern syntax.
        /// </summary>
        public async Task<string> EscapeCharactersForNumericalRegexLookupAsync(string input)
        {
            if (string.IsNullOrWhiteSpace(input))
                return input;

            return Regex.Escape(input);
        }
    }
}
