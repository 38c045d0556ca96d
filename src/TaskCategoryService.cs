/*
 * Fetches task categories from the repository and returns them as TaskCategoryModel items in a
 * TaskCategoryResponseModel. The single method takes no input, so no per-user or per-customer
 * filtering happens at this layer.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.models.TaskCategories;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.Jobs;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;

public class TaskCategoryService : ServiceBase, ITaskCategoryServiceContract
{
    private readonly ILogger<TaskCategoryService> _logger;
    private readonly ITaskCategoryRepository _taskCategoryRepository;

    public TaskCategoryService(ITaskCategoryRepository taskCategoryRepository, IMapper mapper,
        ILogger<TaskCategoryService> logger) : base(mapper)
    {
        _taskCategoryRepository = taskCategoryRepository;
        _logger = logger;
    }

    public async Task<TaskCategoryResponseModel> GetTaskCategories()
    {
        // The repository returns the complete set of task categories, mapped unchanged.
        var taskCategories = await _taskCategoryRepository.GetAllAsync();
        // If the repository yields no categories, the response holds an empty sequence. AutoMapper
        // throws here if no map to TaskCategoryModel is configured.
        var model = _mapper.Map<IEnumerable<TaskCategoryModel>>(taskCategories);

        return new TaskCategoryResponseModel()
        {
            TaskCategories = model
        };
    }
}
