namespace mellevan.web.shared.navigation.models;

/// <summary>
/// A navigation item as shown to the user: its localized title and its full URL.
/// </summary>
public class NavigationItemModel
{
    public string Title { get; set; }
    public string Url { get; set; }
}
