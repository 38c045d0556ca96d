/*
 * Loads every language resource of one culture, sorted by name. The culture name comes from the
 * CultureInfo given, or otherwise from the web user's stored Culture.
 */
using System.Globalization;
using Microsoft.EntityFrameworkCore;
using mellevan.web.shared.repository;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.services.interfaces;

namespace mellevan.web.shared.services;

/// <summary>
/// Loads language packs from the language resource table.
/// </summary>
public class LanguageService : ILanguageService
{
    private readonly AppDbContext _context;

    public LanguageService(AppDbContext context)
    {
        _context = context;
    }

    public async Task<IEnumerable<LanguageResource>> LoadLanguageResourcesByWebUserIdCultureInfoAsync(Guid webUserId, CultureInfo? cultureInfo)
    {
        // The user lookup runs only when no culture is passed; FirstOrDefaultAsync gives null when
        // no web user has this id.
        var culture = cultureInfo?.Name
            ?? await _context.WebUsers.Where(webUser => webUser.WebUserId == webUserId).Select(webUser => webUser.Culture).FirstOrDefaultAsync();
        return await _context.LanguageResources.Where(resource => resource.Culture == culture).OrderBy(resource => resource.Name).ToListAsync();
    }
}
