/*
 * Defines a settings lookup whose request has no members and whose response wraps an instance name
 * and two website URLs.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.contracts.models.Settings;

/// <summary>
/// This has no data members, so it serializes as an empty message.
/// </summary>
[DataContract]
public class ServerApplicationSettingsRequestModel
{
}

[DataContract]
public class ServerApplicationSettingsModel
{
    [DataMember(Order = 1)] public string InstanceName { get; set; }
    [DataMember(Order = 2)] public string OldWebsiteUrl { get; set; }
    [DataMember(Order = 3)] public string NewWebsiteUrl { get; set; }
}

[DataContract]
public class ServerApplicationSettingsResponseModel
{
    /// <summary>
    /// This is null in a newly built response until the settings are assigned.
    /// </summary>
    [DataMember(Order = 1)] public ServerApplicationSettingsModel ServerApplicationSettings { get; set; }
}
