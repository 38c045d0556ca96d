/*
 * Reads jobs for a web user, narrowing date-range queries first in SQL and then in memory. The
 * date queries start from Visible, which applies the user's visibility and parked-job rule, and
 * load every match. They then drop recurring series whose UNTIL date falls before the range. Batch
 * orders what remains and cuts out one page of BatchSize. Client reference numbers of the form
 * prefix-number are also read here to find the next free one.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.EntityFrameworkCore;
using mellevan.web.shared.repository.Models;
using mellevan.web.shared.repository.Repositories.Interfaces;

namespace mellevan.web.shared.repository.Repositories;

public class JobRepository(AppDbContext context) : AppRepository<Job>(context), IJobRepository
{
    /// <summary>
    /// How many jobs one batch of a date query holds; batch 0 is the first.
    /// </summary>
    public const int BatchSize = 500;

    /// <summary>
    /// The SQL part cannot read the rule text, so every recurring job started by endDate is loaded
    /// when includeRecurring is set, and its UNTIL date is checked in memory afterwards.
    /// Non-recurring jobs need only their start and end to overlap the range. The whole filtered
    /// set is loaded before batching, so paging happens in memory.
    /// </summary>
    public async Task<IEnumerable<Job>> GetJobsByStartDateEndDateAsync(Guid webUserId, DateTime startDate, DateTime endDate, int batchNumber, bool parkUserEnabled, bool includeRecurring)
    {
        var jobs = await Visible(webUserId, parkUserEnabled)
            .Where(job => job.StartDate <= endDate)
            .Where(job => ((job.RecurrenceRule == null || job.RecurrenceRule == "") && job.EndDate >= startDate)
                || (includeRecurring && job.RecurrenceRule != null && job.RecurrenceRule != ""))
            .ToListAsync();
        // Jobs with no rule skip the regex; only series are tested with CanRecurInRange.
        return Batch(jobs.Where(job => string.IsNullOrEmpty(job.RecurrenceRule) || CanRecurInRange(job, startDate)), batchNumber);
    }

    public async Task<IEnumerable<Job>> GetRecurringJobsAsync(Guid webUserId, DateTime startDate, DateTime endDate, int batchNumber, bool parkUserEnabled)
    {
        // Recurring jobs are selected regardless of their EndDate, since a series' end is read
        // from its rule rather than from the column.
        var jobs = await Visible(webUserId, parkUserEnabled)
            .Where(job => job.RecurrenceRule != null && job.RecurrenceRule != "" && job.StartDate <= endDate)
            .ToListAsync();
        return Batch(jobs.Where(job => CanRecurInRange(job, startDate)), batchNumber);
    }

    public async Task<List<Job>> GetByCloneFromIdAsync(Guid jobId, bool includeRecurrenceChildren)
    {
        return await Set
            .Where(job => job.CloneFromId == jobId || (includeRecurrenceChildren && job.RecurrenceId == jobId))
            .ToListAsync();
    }

    public async Task<string> GetNextClientRefNumberPrefixToUseAsync(string prefix)
    {
        var start = prefix + "-";
        // Only references beginning with prefix plus a hyphen are loaded, so other prefixes never
        // affect the count.
        var clientRefNos = await Set.Where(job => job.ClientRefNo.StartsWith(start)).Select(job => job.ClientRefNo).ToListAsync();
        // The part after the hyphen must be plain digits (NumberStyles.None rejects signs, spaces
        // and separators), and anything else, including a number too large for int, counts as 0.
        // For prefix "AB" with "AB-7", "AB-12" and "AB-x", the numbers are 7, 12 and 0, so the
        // result is "AB-13". With no matches, DefaultIfEmpty gives 0 and the result is "AB-1".
        var highest = clientRefNos
            .Select(clientRefNo => int.TryParse(clientRefNo.Substring(start.Length), NumberStyles.None, CultureInfo.InvariantCulture, out var number) ? number : 0)
            .DefaultIfEmpty(0)
            .Max();
        return start + (highest + 1).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The web user's jobs; parked jobs (no engineer) only when the park user is enabled.
    /// </summary>
    private IQueryable<Job> Visible(Guid webUserId, bool parkUserEnabled)
    {
        return _appDbContext.VisibleTo<Job>(webUserId, job => job.CustomerId)
            .Where(job => parkUserEnabled || job.EngineerId != null);
    }

    /// <summary>
    /// A series that started before the range's end can still recur in it unless its rule's UNTIL
    /// date lies before the range's start.
    /// </summary>
    private static bool CanRecurInRange(Job job, DateTime startDate)
    {
        // Only the first eight digits after UNTIL= are read, as yyyyMMdd, so any time part is
        // ignored and the comparison is by day against startDate.Date. A rule with no UNTIL always
        // passes.
        var until = Regex.Match(job.RecurrenceRule, @"UNTIL=(\d{8})", RegexOptions.IgnoreCase);
        return !until.Success || DateTime.ParseExact(until.Groups[1].Value, "yyyyMMdd", CultureInfo.InvariantCulture) >= startDate.Date;
    }

    private static IEnumerable<Job> Batch(IEnumerable<Job> jobs, int batchNumber)
    {
        // Ordering by StartDate and then JobId gives a stable order even when start dates tie, so
        // consecutive batch numbers do not overlap. For example, batch 2 skips 1000 jobs and
        // returns the next 500.
        return jobs.OrderBy(job => job.StartDate).ThenBy(job => job.JobId).Skip(batchNumber * BatchSize).Take(BatchSize).ToList();
    }
}
