using System.Runtime.Serialization;

namespace mellevan.web.shared.models.JobBlobConfiguration;

/// <summary>
/// A web user's saved scheduler template configuration.
/// </summary>
[DataContract]
public class SchedulerTemplateConfigurationModel
{
    [DataMember(Order = 1)] public string Template { get; set; }
}

/// <summary>
/// A web user's saved tooltip template configuration.
/// </summary>
[DataContract]
public class TooltipTemplateConfigurationModel
{
    [DataMember(Order = 1)] public string Template { get; set; }
}
