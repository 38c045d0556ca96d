/*
 * Service contract with four operations, each taking its own request model; the mapping profile
 * turns each of those requests into the same UserSettingProfileModel.
 */
using System.ServiceModel;
using mellevan.web.shared.contracts.models.UserSettingProfile;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    /// <summary>
    /// A web user's setting profile files: insert, read, replace and delete.
    /// </summary>
    [ServiceContract]
    public interface IUserSettingProfileServiceContract : IServiceContract, IDisposable
    {
        /// <summary>
        /// Each operation also has a distinct response type, so the results of insert, read, update
        /// and delete can differ in shape.
        /// </summary>
        [OperationContract]
        Task<AddUserSettingProfileResponseModel> InsertAsync(AddUserSettingProfileRequestModel addUserSettingProfileRequestModel);

        [OperationContract]
        Task<GetUserSettingProfileFileContentsResponseModel> GetFileContentsAsync(GetUserSettingProfileFileContentsRequestModel getUserSettingProfileFileContentsRequestModel);

        [OperationContract]
        Task<UpdateUserSettingProfileResponseModel> UpdateAsync(UpdateUserSettingProfileRequestModel updateUserSettingProfileRequestModel);

        [OperationContract]
        Task<DeleteUserSettingProfileResponseModel> DeleteAsync(DeleteUserSettingProfileRequestModel deleteUserSettingProfileRequestModel);
    }
}
