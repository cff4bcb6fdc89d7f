// Stand-in for CommunityToolkit.Maui: showing a Popup over a page. The popups open on the
// screen are listed in OpenPopups, topmost last, for the Device to display.
using CommunityToolkit.Maui.Views;

namespace CommunityToolkit.Maui.Extensions;

public static class PopupExtensions
{
    static readonly List<Popup> _openPopups = [];

    public static IReadOnlyList<Popup> OpenPopups => _openPopups;

    /// <summary>
    /// Opens the popup over the page and completes with the result it is closed with.
    /// </summary>
    public static Task<object?> ShowPopupAsync(this Page page, Popup popup)
    {
        popup.Parent = page;
        popup.Open();
        _openPopups.Add(popup);
        return popup.Result;
    }

    internal static void Remove(Popup popup) => _openPopups.Remove(popup);
}
