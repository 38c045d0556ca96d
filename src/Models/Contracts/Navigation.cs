/*
 * Defines a navigation lookup. The request carries a search query and two flags that choose which
 * item sets to include, and the response returns title and URL pairs.
 */
using System.Runtime.Serialization;

namespace mellevan.web.shared.contracts.models.Navigation;

[DataContract]
public class NavigationRequestModel
{
    [DataMember(Order = 1)] public string SearchQuery { get; set; }
    [DataMember(Order = 2)] public bool GetUserNavigationItems { get; set; }
    [DataMember(Order = 3)] public bool GetConfigurationNavigationItems { get; set; }
}

[DataContract]
public class NavigationModel
{
    [DataMember(Order = 1)] public string Title { get; set; }
    [DataMember(Order = 2)] public string Url { get; set; }
}

[DataContract]
public class NavigationResponseModel
{
    /// <summary>
    /// This list starts empty, so a newly built response has no null item list.
    /// </summary>
    [DataMember(Order = 1)] public IEnumerable<NavigationModel> NavigationItems { get; set; } = new List<NavigationModel>();
}
