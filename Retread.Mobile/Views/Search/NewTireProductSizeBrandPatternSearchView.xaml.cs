/*
 * Code-behind for a search page: a swipe hides the keyboard of whichever entry has it open, and
 * appearing focuses the visible search entry after a 250 ms delay.
 */
using Microsoft.Maui.Controls;

namespace Retread.Mobile.Views.Search;
public partial class NewTireProductSizeBrandPatternSearchView : BaseContentPage
{
	public NewTireProductSizeBrandPatternSearchView(Mvvm.Services.INavigationService navigationService)
        : base(navigationService)
    {
		InitializeComponent();
	}

    async void SwipeGestureRecognizer_Swiped(System.Object sender, Microsoft.Maui.Controls.SwipedEventArgs e)
    {
        // Picks the first entry whose keyboard is showing; if none is found, there is nothing to
        // hide.
        var focusedEntry = this.GetVisualTreeDescendants().OfType<Entry>().FirstOrDefault(x => x.IsSoftInputShowing());

        if (focusedEntry is not null)
        {
            await focusedEntry.HideSoftInputAsync(CancellationToken.None);
        }
    }

    protected override async void OnAppearing()
    {
        if ((Content.FindByName("searchEntry") as Entry).IsVisible)
        {
            Task.Delay(250).ContinueWith(x =>
            {
                // The delay's continuation runs off the UI thread, so the focus call is posted
                // back to the main thread.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    (Content.FindByName("searchEntry") as Entry).Focus();
                });
            });
        }
        base.OnAppearing();
    }
}
