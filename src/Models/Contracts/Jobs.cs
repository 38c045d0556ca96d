/*
 * Wire contracts for the job calls: a date-ranged listing, adding, editing and deleting jobs,
 * removing and adding recurring occurrences, looking up assignees, and generating reference values
 * for new and cloned jobs. Each change request carries a RequestId and a Revision. Its response
 * carries the same two fields, along with Success, an Errors list and the job models the change
 * produced. Changes travel as lists of JobPatchOperationModel. Each DataMember Order fixes that
 * member's place in the serialized form, so renumbering or reusing an Order breaks peers built
 * against the older contract.
 */
using System.Runtime.Serialization;
using mellevan.web.shared.models.Jobs;

namespace mellevan.web.shared.contracts.models.Jobs;

/// <summary>
/// The web user's jobs between StartDate and EndDate, one batch of them at a time.
/// </summary>
[DataContract]
public class JobRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public DateTime StartDate { get; set; }
    [DataMember(Order = 3)] public DateTime EndDate { get; set; }
    [DataMember(Order = 4)] public int BatchNumber { get; set; }
    [DataMember(Order = 5)] public bool IncludeRecurring { get; set; }
}

[DataContract]
public class JobResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<JobModel> Jobs { get; set; }
}

[DataContract]
public class AddJobRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public string RequestId { get; set; }
    [DataMember(Order = 3)] public int Revision { get; set; }
    /// <summary>
    /// Starts as an empty list, so operations can be added to a freshly constructed request without
    /// a null check.
    /// </summary>
    [DataMember(Order = 4)] public IList<JobPatchOperationModel> JobPatchOperationModels { get; set; } = new List<JobPatchOperationModel>();
}

[DataContract]
public class AddJobResponseModel
{
    [DataMember(Order = 1)] public string RequestId { get; set; }
    [DataMember(Order = 2)] public int Revision { get; set; }
    [DataMember(Order = 3)] public bool Success { get; set; }
    /// <summary>
    /// Starts empty rather than null, so a handler can append errors to a fresh response; Success
    /// is a separate flag.
    /// </summary>
    [DataMember(Order = 4)] public List<string> Errors { get; set; } = new List<string>();
    /// <summary>
    /// Stays null until the handler sets it.
    /// </summary>
    [DataMember(Order = 5)] public JobModel JobAddedResult { get; set; }
}

[DataContract]
public class EditJobsRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public string RequestId { get; set; }
    [DataMember(Order = 3)] public int Revision { get; set; }
    /// <summary>
    /// Starts as an empty list of patch operations, like the list on AddJobRequestModel.
    /// </summary>
    [DataMember(Order = 4)] public IList<JobPatchOperationModel> jobPatchOperationModels { get; set; } = new List<JobPatchOperationModel>();
}

[DataContract]
public class EditJobsResponseModel
{
    [DataMember(Order = 1)] public string RequestId { get; set; }
    [DataMember(Order = 2)] public int Revision { get; set; }
    [DataMember(Order = 3)] public bool Success { get; set; }
    [DataMember(Order = 4)] public List<string> Errors { get; set; } = new List<string>();
    [DataMember(Order = 5)] public IList<JobModel> JobsUpdatedResult { get; set; }
}

[DataContract]
public class DeleteJobByIdRequestModel
{
    /// <summary>
    /// Names the job by its key alone; unlike the add and edit requests, no WebUserId travels with
    /// it.
    /// </summary>
    [DataMember(Order = 1)] public Guid JobId { get; set; }
    [DataMember(Order = 2)] public string RequestId { get; set; }
    [DataMember(Order = 3)] public int Revision { get; set; }
}

[DataContract]
public class DeleteJobByIdResponseModel
{
    [DataMember(Order = 1)] public string RequestId { get; set; }
    [DataMember(Order = 2)] public int Revision { get; set; }
    [DataMember(Order = 3)] public bool Success { get; set; }
    [DataMember(Order = 4)] public List<string> Errors { get; set; } = new List<string>();
    /// <summary>
    /// One response can return both the deleted job and a list of updated jobs.
    /// </summary>
    [DataMember(Order = 5)] public JobModel JobDeletedResult { get; set; }
    [DataMember(Order = 6)] public IList<JobModel> JobsUpdatedResult { get; set; }
}

[DataContract]
public class GetAssigneesForJobRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
}

[DataContract]
public class GetAssigneesForJobResponseModel
{
    [DataMember(Order = 1)] public JobAssigneesModel JobAssignees { get; set; }
}

/// <summary>
/// Removes the occurrence of the recurring job ParentJobId that starts at StartDate.
/// </summary>
[DataContract]
public class RemoveRecurringJobInstanceRequestModel
{
    [DataMember(Order = 1)] public Guid ParentJobId { get; set; }
    [DataMember(Order = 2)] public DateTime StartDate { get; set; }
    [DataMember(Order = 3)] public string RequestId { get; set; }
    [DataMember(Order = 4)] public int Revision { get; set; }
}

[DataContract]
public class RemoveRecurringJobInstanceResponseModel
{
    [DataMember(Order = 1)] public string RequestId { get; set; }
    [DataMember(Order = 2)] public int Revision { get; set; }
    [DataMember(Order = 3)] public bool Success { get; set; }
    [DataMember(Order = 4)] public List<string> Errors { get; set; } = new List<string>();
    [DataMember(Order = 5)] public JobModel JobResult { get; set; }
}

/// <summary>
/// AddJobPatchOperationModels build the child occurrence; UpdateJobPatchOperationModels change its recurring parent.
/// </summary>
[DataContract]
public class AddRecurringChildJobRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public string RequestId { get; set; }
    [DataMember(Order = 3)] public int Revision { get; set; }
    [DataMember(Order = 4)] public IList<JobPatchOperationModel> AddJobPatchOperationModels { get; set; } = new List<JobPatchOperationModel>();
    [DataMember(Order = 5)] public IList<JobPatchOperationModel> UpdateJobPatchOperationModels { get; set; } = new List<JobPatchOperationModel>();
}

[DataContract]
public class AddRecurringChildJobResponseModel
{
    [DataMember(Order = 1)] public string RequestId { get; set; }
    [DataMember(Order = 2)] public int Revision { get; set; }
    [DataMember(Order = 3)] public bool Success { get; set; }
    [DataMember(Order = 4)] public List<string> Errors { get; set; } = new List<string>();
    /// <summary>
    /// These two results pair with the request's add list and update list respectively.
    /// </summary>
    [DataMember(Order = 5)] public JobModel ChildJobAddedResult { get; set; }
    [DataMember(Order = 6)] public JobModel ParentJobResult { get; set; }
}

[DataContract]
public class AutoGenerateNewJobDataRequestModel
{
    /// <summary>
    /// Nullable here, unlike the WebUserId of the other requests in this file, so a request may
    /// omit it.
    /// </summary>
    [DataMember(Order = 1)] public Guid? WebUserId { get; set; }
}

/// <summary>
/// This type and CloneJobGeneratedDataModel have the same two members but are separate types, so
/// either can change without altering the other's contract.
/// </summary>
[DataContract]
public class NewJobGeneratedDataModel
{
    [DataMember(Order = 1)] public string ClientRefNo { get; set; }
    [DataMember(Order = 2)] public string ClientPO { get; set; }
}

[DataContract]
public class AutoGenerateNewJobDataResponseModel
{
    /// <summary>
    /// A freshly built response already holds an empty instance rather than null.
    /// </summary>
    [DataMember(Order = 1)] public NewJobGeneratedDataModel NewJobGeneratedDataModel { get; set; } = new NewJobGeneratedDataModel();
}

[DataContract]
public class AutoGenerateCloneJobDataRequestModel
{
    /// <summary>
    /// The clone request names only the source job, with no web user.
    /// </summary>
    [DataMember(Order = 1)] public Guid JobId { get; set; }
}

[DataContract]
public class CloneJobGeneratedDataModel
{
    [DataMember(Order = 1)] public string ClientRefNo { get; set; }
    [DataMember(Order = 2)] public string ClientPO { get; set; }
}

/// <summary>
/// Unlike the other responses here, Success starts as true, so it stays true unless a handler sets
/// it to false.
/// </summary>
[DataContract]
public class AutoGenerateCloneJobDataResponseModel
{
    // Required, so that false crosses the wire although the default here is true.
    [DataMember(Order = 1, IsRequired = true)] public bool Success { get; set; } = true;
    [DataMember(Order = 2)] public List<string> Errors { get; set; } = new List<string>();
    /// <summary>
    /// Also starts as an empty instance rather than null.
    /// </summary>
    [DataMember(Order = 3)] public CloneJobGeneratedDataModel CloneJobGeneratedData { get; set; } = new CloneJobGeneratedDataModel();
}
