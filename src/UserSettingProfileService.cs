/*
 * Handles user setting profiles: insert, reading file contents, update and delete. Each method
 * maps its own request model to one UserSettingProfileModel with AutoMapper, hands that model to
 * the repository, and returns a new response model of the matching type. Only the file-contents
 * read catches an Azure RequestFailedException; it logs the exception and answers with null
 * contents. Any exception from the other methods, or any other exception type, reaches the caller.
 */
using AutoMapper;

using Azure;
using Microsoft.Extensions.Logging;

using mellevan.web.shared.contracts.models.UserSettingProfile;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.models.Settings;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services
{
    public class UserSettingProfileService : ServiceBase, IUserSettingProfileServiceContract
    {
        #region Fields
        private readonly ILogger<UserSettingProfileService> _logger;
        private readonly IUserSettingProfileRepository _userSettingProfileRepository;

        #endregion Fields

        #region Constructor
        public UserSettingProfileService(IUserSettingProfileRepository userSettingProfileRepository, IMapper mapper, ILogger<UserSettingProfileService> logger)
            : base(mapper)
        {
            _userSettingProfileRepository = userSettingProfileRepository;
            _logger = logger;
        }
        #endregion Constructor

        #region CRUD Method
        /// <summary>
        /// Returns a response built without setting any property once the repository insert
        /// completes. Success is signalled only by the call finishing without an exception.
        /// </summary>
        public async Task<AddUserSettingProfileResponseModel> InsertAsync(AddUserSettingProfileRequestModel addUserSettingProfileRequestModel)
        {
            var userSettingProfileModel = _mapper.Map<UserSettingProfileModel>(addUserSettingProfileRequestModel);
            await _userSettingProfileRepository.InsertAsync(userSettingProfileModel);
            return new AddUserSettingProfileResponseModel();
        }
        public async Task<GetUserSettingProfileFileContentsResponseModel> GetFileContentsAsync(GetUserSettingProfileFileContentsRequestModel getUserSettingProfileFileContentsRequestModel)
        {
            var userSettingProfileModel = _mapper.Map<UserSettingProfileModel>(getUserSettingProfileFileContentsRequestModel);

            // Starts as null so that, when the read fails and is logged, the response still goes
            // out with FileContents null instead of throwing.
            byte[] fileContents = null;

            try
            {
                fileContents = await _userSettingProfileRepository.GetFileContentsAsync(userSettingProfileModel);
            }
            catch (RequestFailedException ex)
            {
                // The log entry records the web user id, subfolder path and file name taken from
                // the mapped model, so a failed read can be traced to the exact file requested.
                _logger.LogError(ex, $"Failed to retrieve the requested blob (WebUserId: {userSettingProfileModel.WebUserId}, SubfolderPath: {userSettingProfileModel.SubfolderPath}, FileName: {userSettingProfileModel.FileName})");
            }

            return new GetUserSettingProfileFileContentsResponseModel
            {
                FileContents = fileContents
            };
        }
        /// <summary>
        /// Follows the same pattern as insert: map the request, await the repository update, and
        /// return a response built without setting any property.
        /// </summary>
        public async Task<UpdateUserSettingProfileResponseModel> UpdateAsync(UpdateUserSettingProfileRequestModel updateUserSettingProfileRequestModel)
        {
            var userSettingProfileModel = _mapper.Map<UserSettingProfileModel>(updateUserSettingProfileRequestModel);
            await _userSettingProfileRepository.UpdateAsync(userSettingProfileModel);
            return new UpdateUserSettingProfileResponseModel();
        }
        /// <summary>
        /// Delete works the same way: the mapped model identifies what the repository removes, and
        /// the response carries nothing set by this method.
        /// </summary>
        public async Task<DeleteUserSettingProfileResponseModel> DeleteAsync(DeleteUserSettingProfileRequestModel deleteUserSettingProfileRequestModel)
        {
            var userSettingProfileModel = _mapper.Map<UserSettingProfileModel>(deleteUserSettingProfileRequestModel);
            await _userSettingProfileRepository.DeleteAsync(userSettingProfileModel);
            return new DeleteUserSettingProfileResponseModel();
        }
        #endregion CRUD Method
    }
}
