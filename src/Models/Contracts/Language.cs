/*
 * Defines a language text lookup. The request names a web user and a culture, and the response
 * returns a list of items, each with a name, a culture and a text.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.contracts.models.Language;

/// <summary>
/// Culture empty: the web user's own culture.
/// </summary>
[DataContract]
public class LanguageRequestModel
{
    [DataMember(Order = 1)] public Guid WebUserId { get; set; }
    [DataMember(Order = 2)] public string Culture { get; set; }
}

[DataContract]
public class LanguageModel
{
    [DataMember(Order = 1)] public string Name { get; set; }
    [DataMember(Order = 2)] public string Culture { get; set; }
    [DataMember(Order = 3)] public string Text { get; set; }
}

[DataContract]
public class LanguageResponseModel
{
    /// <summary>
    /// This list has no initializer, so a newly built response holds null until the list is
    /// assigned.
    /// </summary>
    [DataMember(Order = 1)] public IEnumerable<LanguageModel> LanguageItems { get; set; }
}
