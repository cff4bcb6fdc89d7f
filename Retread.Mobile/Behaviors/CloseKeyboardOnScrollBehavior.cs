/*
 * When a ListView scrolls, the handler climbs from it to the enclosing ContentPage, searches that
 * page's visual tree for an Entry whose soft keyboard is showing, and hides that keyboard.
 * Attaching unhooks any ListView this instance was already tracking before tracking the new one
 * through a weak reference, and detaching unhooks the handler and clears that reference.
 */
using CommunityToolkit.Maui.Core.Platform;

namespace Retread.Mobile.Behaviors;

public class CloseKeyboardOnScrollBehavior : Behavior<ListView>
{
    private WeakReference<ListView>? _listViewWeakRef;

    protected override void OnAttachedTo(ListView bindable)
    {
        base.OnAttachedTo(bindable);

        // If the same behavior instance is attached again, the earlier ListView is unsubscribed so
        // that only the latest one drives the handler.
        if (_listViewWeakRef?.TryGetTarget(out var oldListView) ?? false)
        {
            oldListView.Scrolled -= OnListViewScrolled;
        }

        _listViewWeakRef = new WeakReference<ListView>(bindable);
        bindable.Scrolled += OnListViewScrolled;
    }

    protected override void OnDetachingFrom(ListView bindable)
    {
        base.OnDetachingFrom(bindable);
        bindable.Scrolled -= OnListViewScrolled;
        _listViewWeakRef = null;
    }

    /// <summary>
    /// Static, so the handler works only from the sender and keeps no per-instance state.
    /// </summary>
    static void OnListViewScrolled(object? sender, ScrolledEventArgs e)
    {
        // Confirm sender is a valid element with a current parent to continue digging thru the visual tree for whether there's a keyboard that needs closing
        if (GetBaseView((Element)sender!) is not Element baseView)
        {
            return;
        }

        // Only the first Entry found with its keyboard showing is hidden.
        Entry? currentKeyboardEntry = baseView.GetVisualTreeDescendants().OfType<Entry>().FirstOrDefault(x => x.IsSoftKeyboardShowing());

        if (currentKeyboardEntry == null)
        {
            return;
        }

        currentKeyboardEntry.HideSoftInputAsync(CancellationToken.None);
    }

    /// <summary>
    /// Walks up the Parent chain and returns null when no ContentPage ancestor exists, which ends
    /// the handler early.
    /// </summary>
    static Element? GetBaseView(Element element)
    {
        while (element != null && element is not ContentPage)
        {
            element = element.Parent;
        }
        return element;
    }
}
