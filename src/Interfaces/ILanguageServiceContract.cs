/*
 * Declares a WCF contract with one operation that returns a language pack for the web user and
 * culture given in the request model.
 */
using System.ServiceModel;

using mellevan.web.shared.contracts.models.Language;

namespace mellevan.web.shared.contracts.Services.Interfaces
{
    [ServiceContract]
    public interface ILanguageServiceContract : IServiceContract, IDisposable
    {
        [OperationContract]
        Task<LanguageResponseModel> GetLanguagePackByWebUserIdCultureInfoAsync(LanguageRequestModel languageRequestModel);
    }
}
