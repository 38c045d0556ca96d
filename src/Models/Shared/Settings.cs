using System.Runtime.Serialization;

namespace mellevan.web.shared.models.Settings;

/// <summary>
/// The ServerApplicationSettings section of appsettings.json.
/// </summary>
[DataContract]
public class ServerApplicationSettingsModel
{
    [DataMember(Order = 1)] public string InstanceName { get; set; }
    [DataMember(Order = 2)] public string OldWebsiteUrl { get; set; }
    [DataMember(Order = 3)] public string NewWebsiteUrl { get; set; }
}

/// <summary>
/// Locates a web user's profile file in blob storage: WebUserId/SubfolderPath/FileName.
/// </summary>
[DataContract]
public class UserSettingProfileModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public string SubfolderPath { get; set; }
    [DataMember(Order = 3)] public string FileName { get; set; }
    [DataMember(Order = 4)] public byte[] FileContents { get; set; }
}
