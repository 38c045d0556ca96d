/*
 * Loads the language resources for a web user in an optional culture. It turns the request's
 * culture name into a CultureInfo, hands the user id and culture to the language service, and maps
 * the resources it returns to LanguageModel items inside a LanguageResponseModel.
 */
using System.Globalization;
using AutoMapper;
using Microsoft.Extensions.Logging;
using mellevan.web.shared.contracts.models.Language;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.services.interfaces;

namespace mellevan.web.shared.contracts.Services
{
    public class LanguagePackService : ServiceBase, ILanguageServiceContract
    {
        private readonly ILanguageService _languageService;
        private readonly ILogger<LanguagePackService> _logger;

        public LanguagePackService(ILanguageService languageService, IMapper mapper, ILogger<LanguagePackService> logger)
            : base(mapper)
        {
            _languageService = languageService;
            _logger = logger;
        }

        public async Task<LanguageResponseModel> GetLanguagePackByWebUserIdCultureInfoAsync(LanguageRequestModel languageRequestModel)
        {
            var languageResponseModel = new LanguageResponseModel();

            // Stays null when the request carries no culture name, and that null is passed on to
            // the language service as is. A name such as "nl-NL" becomes a CultureInfo, while a
            // name .NET does not recognise throws before any resources load.
            CultureInfo? cultureInfo = null;
            if (languageRequestModel.Culture != null)
            {
                cultureInfo = new CultureInfo(languageRequestModel.Culture);
            }

            var languageResourceModels = await _languageService.LoadLanguageResourcesByWebUserIdCultureInfoAsync(languageRequestModel.WebUserId, cultureInfo);
            var mapped = _mapper.Map<IEnumerable<LanguageModel>>(languageResourceModels);

            languageResponseModel.LanguageItems = mapped;

            return languageResponseModel;
        }
    }
}
