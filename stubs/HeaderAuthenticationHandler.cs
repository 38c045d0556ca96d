// Stand-in for the real sign-in service, which is not rebuilt here. It trusts two request
// headers: X-WebUser-Id (the signed-in web user's id) and X-Culture (the user's culture name).
// A request without X-WebUser-Id is anonymous.
using System.Security.Claims;
using System.Text.Encodings.Web;
using core.security.claims;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace mellevan.web.shared.stubs;

public class HeaderAuthenticationHandler : AuthenticationHandler<AuthenticationSchemeOptions>
{
    public const string SchemeName = "Header";
    public const string WebUserIdHeader = "X-WebUser-Id";
    public const string CultureHeader = "X-Culture";

    public HeaderAuthenticationHandler(IOptionsMonitor<AuthenticationSchemeOptions> options, ILoggerFactory logger, UrlEncoder encoder)
        : base(options, logger, encoder)
    {
    }

    protected override Task<AuthenticateResult> HandleAuthenticateAsync()
    {
        string webUserId = Request.Headers[WebUserIdHeader];
        if (string.IsNullOrEmpty(webUserId))
        {
            return Task.FromResult(AuthenticateResult.NoResult());
        }

        var claims = new List<Claim> { new(ClaimTypeNames.WebUserId, webUserId) };
        string culture = Request.Headers[CultureHeader];
        if (!string.IsNullOrEmpty(culture))
        {
            claims.Add(new Claim(ClaimTypeNames.Culture, culture));
        }

        var principal = new ClaimsPrincipal(new ClaimsIdentity(claims, SchemeName));
        return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(principal, SchemeName)));
    }
}
