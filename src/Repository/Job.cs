namespace mellevan.web.shared.repository.Models;

/// <summary>
/// A job. A recurring series carries a RecurrenceRule; an occurrence that was changed on its own
/// is a child job whose RecurrenceId is the series.
/// </summary>
public class Job
{
    public Guid JobId { get; set; }
    public string Title { get; set; }
    public Guid? CustomerId { get; set; }
    public Guid? SiteId { get; set; }
    public Guid? EngineerId { get; set; }
    public Guid? TeamId { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public string RecurrenceRule { get; set; }
    public string RecurrenceException { get; set; }
    public Guid? RecurrenceId { get; set; }
    public Guid? CloneFromId { get; set; }
    public string ClientRefNo { get; set; }
    public string ClientPO { get; set; }
}
