using System.Runtime.Serialization;

namespace mellevan.web.shared.contracts.models.WebReport;

/// <summary>
/// Each flag, when given, keeps only the reports with that value.
/// </summary>
[DataContract]
public class WebReportRequestModel
{
    [DataMember(Order = 1)] public bool? Enabled { get; set; }
    [DataMember(Order = 2)] public bool? UseForJobCompletion { get; set; }
}

[DataContract]
public class WebReportResponseModel
{
    [DataMember(Order = 1)] public IEnumerable<shared.models.WebReport.WebReportModel> WebReports { get; set; }
}
