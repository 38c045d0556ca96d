/*
 * Reads and edits web user permissions. Reads go straight to the permission repository and are
 * mapped with AutoMapper into response models: a list for all permissions, or a single model for
 * one web user. Edits map the request, run ValidateAsync, and pass the mapped model to the edit
 * unit of work only when validation reports Success. The caller gets the validation response back,
 * while any validation messages are appended to the request model's errors list and logged as
 * warnings.
 */
using AutoMapper;

using Microsoft.Extensions.Logging;

using mellevan.web.shared.contracts.models.WebUserPermissions;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.WebUserPermissions;
using mellevan.web.shared.repository.Managers.Interfaces;
using mellevan.web.shared.repository.Repositories.Interfaces;
using mellevan.web.shared.repository.UnitOfWork.WebUserPermissions.Interfaces;

namespace mellevan.web.shared.contracts.Services
{
    public class WebUserPermissionService : ServiceBase, IWebUserPermissionServiceContract
    {
        #region Fields
        private readonly ILogger<WebUserPermissionService> _logger;
        private readonly IWebUserPermissionRepository _webUserPermissionRepository;
        /// <summary>
        /// In this class, edits go through this unit of work, and the repository serves only the
        /// reads.
        /// </summary>
        private readonly IEditWebUserPermissionUnitOfWork<IAppRepositoryManager> _editWebUserPermissionUnitOfWork;

        #endregion Fields

        #region Constructor
        public WebUserPermissionService(IWebUserPermissionRepository webUserPermissionRepository, IEditWebUserPermissionUnitOfWork<IAppRepositoryManager> editWebUserPermissionUnitOfWork, IMapper mapper, ILogger<WebUserPermissionService> logger)
            : base(mapper)
        {
            _webUserPermissionRepository = webUserPermissionRepository;
            _editWebUserPermissionUnitOfWork = editWebUserPermissionUnitOfWork;
            _logger = logger;
        }

        #endregion Constructor

        #region CRUD Method
        public async Task<GetAllWebUserPermissionResponseModel> GetAllAsync()
        {
            var webUserPermissions = await _webUserPermissionRepository.GetAllAsync();

            // The destination is IList rather than IEnumerable, so the response holds a
            // materialized list.
            var webUserPermissionModel = _mapper.Map<IList<WebUserPermissionModel>>(webUserPermissions);

            return new GetAllWebUserPermissionResponseModel()
            {
                WebUserPermissions = webUserPermissionModel
            };
        }

        public async Task<GetByWebUserPermissionResponseModel> GetByWebUserRequestAsync(GetByWebUserPermissionRequestModel getByWebUserRequestModel)
        {
            var webUserPermission = await _webUserPermissionRepository.GetByWebUserIdAsync(getByWebUserRequestModel.WebUserId);

            var webUserPermissionModel = _mapper.Map<WebUserPermissionModel>(webUserPermission);

            return new GetByWebUserPermissionResponseModel()
            {
                WebUserPermission = webUserPermissionModel
            };
        }

        public async Task<EditWebUserPermissionResponseModel> EditAsync(EditWebUserPermissionRequestModel editWebUserPermissionRequestModel)
        {
            // Mapping happens before validation, so the model is built even when the edit is
            // rejected; it is used only if Success holds.
            var webUserPermissionModel = _mapper.Map<WebUserPermissionModel>(editWebUserPermissionRequestModel);

            var validatedEditWebUserPermissionResponseModel = await ValidateAsync(editWebUserPermissionRequestModel);

            // When validation fails the unit of work is never called, so nothing is written.
            // Callers must check Success on the returned model to know whether the edit was
            // applied.
            if (validatedEditWebUserPermissionResponseModel.Success)
            {
                await _editWebUserPermissionUnitOfWork.EditAsync(webUserPermissionModel);
            }

            return validatedEditWebUserPermissionResponseModel;
        }

        public async Task<EditWebUserPermissionResponseModel> ValidateAsync(EditWebUserPermissionRequestModel editWebUserPermissionRequestModel)
        {
            var editWebUserPermissionResponseModel = new EditWebUserPermissionResponseModel();

            // A null, empty or whitespace-only name fails validation; for example, "   " is
            // rejected just as null is.
            if (string.IsNullOrWhiteSpace(editWebUserPermissionRequestModel.name))
            {
                editWebUserPermissionResponseModel.Success = false;
                const string validationError = "name was not provided.";
                await LogValidationErrorAsync(editWebUserPermissionRequestModel, _logger, validationError);
            }

            // When a name is present nothing is set on the response, so Success keeps whatever
            // initial value the response model defines.
            return editWebUserPermissionResponseModel;
        }

        public async Task LogValidationErrorAsync(EditWebUserPermissionRequestModel editWebUserPermissionRequestModel, ILogger<WebUserPermissionService> logger, string validationError)
        {
            // The message is appended to the request model's errors list, which must already be
            // non-null, and is then logged as a warning.
            editWebUserPermissionRequestModel.errors.Add(validationError);
            _logger.LogWarning(validationError);
        }

        #endregion CRUD Method
    }
}
