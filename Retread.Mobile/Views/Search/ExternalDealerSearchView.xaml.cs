/*
 * Loads the page's XAML and, each time the page appears, moves keyboard focus to the visible
 * search entry.
 */
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Search;

public partial class ExternalDealerSearchView : BaseContentPage
{
    public ExternalDealerSearchView(INavigationService navigationService)
        : base(navigationService) 
        => InitializeComponent();

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // Only set focus to the search bar when it's visible.
        if (Content.FindByName("searchEntry") is Entry e && e.IsVisible)
        {
            // Focus is deferred 250 ms and marshalled back to the UI thread, because the
            // continuation may run off it; the entry is looked up again and skipped if missing.
            _ = Task.Delay(250)
                .ContinueWith(x => MainThread.BeginInvokeOnMainThread(() => (Content.FindByName("searchEntry") as Entry)?.Focus()));
        }
    }
}
