/*
 * Request and response contracts for a web user's scheduler and tooltip template configurations.
 * Each request holds only the web user's id, and each response wraps one configuration model
 * rather than a list.
 */
using System.Runtime.Serialization;
using mellevan.web.shared.models.JobBlobConfiguration;

namespace mellevan.web.shared.contracts.models.JobBlobConfiguration;

[DataContract]
public class SchedulerTemplateConfigurationRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
}

[DataContract]
public class SchedulerTemplateConfigurationResponseModel
{
    [DataMember(Order = 1)] public SchedulerTemplateConfigurationModel SchedulerTemplateConfiguration { get; set; }
}

[DataContract]
public class TooltipTemplateConfigurationRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
}

[DataContract]
public class TooltipTemplateConfigurationResponseModel
{
    [DataMember(Order = 1)] public TooltipTemplateConfigurationModel TooltipTemplateConfiguration { get; set; }
}
