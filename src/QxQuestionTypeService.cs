/*
 * Fetches the question types from the repository and returns them as QxQuestionTypeModel items
 * inside a response. The method takes no parameters, so no per-user or per-customer filter is
 * applied at this layer.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.models.QxForms.QxQuestionTypes;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.QxForms.QxQuestionTypes;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services;

public class QxQuestionTypeService : ServiceBase, IQxQuestionTypeServiceContract
{
    private readonly ILogger<QxQuestionTypeService> _logger;
    private readonly IQxQuestionTypeRepository _qxQuestionTypeRepository;

    public QxQuestionTypeService(IQxQuestionTypeRepository qxQuestionTypeRepository, IMapper mapper,
        ILogger<QxQuestionTypeService> logger) : base(mapper)
    {
        _qxQuestionTypeRepository = qxQuestionTypeRepository;
        _logger = logger;
    }

    public async Task<QxQuestionTypeResponseModel> GetQxQuestionTypes()
    {
        // The repository returns the complete set of question types.
        var qxQuestionTypes = await _qxQuestionTypeRepository.GetAllAsync();
        // Mapping goes through the shared AutoMapper instance from ServiceBase. If no map from the
        // repository type to QxQuestionTypeModel is registered, AutoMapper throws when this line
        // runs.
        var model = _mapper.Map<IEnumerable<QxQuestionTypeModel>>(qxQuestionTypes);

        return new QxQuestionTypeResponseModel()
        {
            QxQuestionTypes = model
        };
    }
}
