/*
 * Declares the WCF contract for job operations. It covers querying jobs by date range, querying
 * recurring jobs, adding, editing and deleting jobs, listing a job's assignees, removing recurring
 * instances, adding recurring child jobs, and auto-generating data for new or cloned jobs. Every
 * member is an async operation with its own request and response types, except the two queries,
 * which share JobRequestModel and JobResponseModel.
 */
using System.ServiceModel;
using mellevan.web.shared.contracts.models.Jobs;

namespace mellevan.web.shared.contracts.Services.Interfaces
{

    [ServiceContract]
    public interface IJobServiceContract : IServiceContract, IDisposable
    {

        [OperationContract]
        Task<JobResponseModel> GetJobsByStartDateEndDateAsync(JobRequestModel jobRequestModel);
        /// <summary>
        /// Takes the same request model type as the date-range query, so any change to
        /// JobRequestModel affects both operations.
        /// </summary>
        [OperationContract]
        Task<JobResponseModel> GetRecurringJobsAsync(JobRequestModel jobRequestModel);
        [OperationContract]
        Task<AddJobResponseModel> AddAsync(AddJobRequestModel addJobRequestModel);
        [OperationContract]
        Task<EditJobsResponseModel> EditAsync(EditJobsRequestModel editJobsRequestModel);
        [OperationContract]
        Task<DeleteJobByIdResponseModel> DeleteByIdAsync(DeleteJobByIdRequestModel deleteJobByIdRequestModel);
        [OperationContract]
        Task<GetAssigneesForJobResponseModel> GetAssigneesForJobAsync(GetAssigneesForJobRequestModel getAssigneesForJobRequestModel);
        [OperationContract]
        Task<RemoveRecurringJobInstanceResponseModel> RemoveRecurringJobInstanceAsync(RemoveRecurringJobInstanceRequestModel requestModel);
        [OperationContract]
        Task<AddRecurringChildJobResponseModel> AddRecurringChildJobAsync(AddRecurringChildJobRequestModel addRecurringChildJobRequestModel);
        [OperationContract]
        Task<AutoGenerateNewJobDataResponseModel> AutoGenerateNewJobDataAsync(AutoGenerateNewJobDataRequestModel autoGenerateNewJobDataRequestModel);
        [OperationContract]
        Task<AutoGenerateCloneJobDataResponseModel> AutoGenerateCloneJobDataAsync(AutoGenerateCloneJobDataRequestModel autoGenerateCloneJobDataRequestModel);
    }
}
