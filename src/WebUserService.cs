/*
 * Returns the website web users that the repository finds for the request's WebUserId. The id goes
 * to the repository query, and the rows are mapped with AutoMapper to shared WebsiteWebUserModel
 * objects and wrapped in a response model.
 */
using AutoMapper;

using Microsoft.Extensions.Logging;

using mellevan.web.shared.contracts.models.WebUsers;
using mellevan.web.shared.contracts.Services.Interfaces;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.contracts.Services
{
    public class WebUserService : ServiceBase, IWebUserServiceContract
    {
        #region Fields
        private readonly ILogger<WebUserService> _logger;
        private readonly IWebUserRepository _webUserRepository;

        #endregion Fields

        public WebUserService(IWebUserRepository webUserRepository, IMapper mapper, ILogger<WebUserService> logger)
            : base(mapper)
        {
            _webUserRepository = webUserRepository;
            _logger = logger;
        }
        public async Task<WebUserResponseModel> GetWebsiteWebUsersByWebUserIdAsync(WebUserRequestModel webUserRequestModel)
        {
            var webUsers = await _webUserRepository.GetWebsiteWebUsersByWebUserIdAsync(webUserRequestModel.WebUserId);
            // Because the whole sequence is mapped at once, an empty repository result yields an
            // empty WebUsers collection.
            var webUserModel = _mapper.Map<IEnumerable<mellevan.web.shared.models.WebUser.WebsiteWebUserModel>>(webUsers);

            return new WebUserResponseModel
            {
                WebUsers = webUserModel
            };
        }
    }
}
