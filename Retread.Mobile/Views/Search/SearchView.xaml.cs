/*
 * Search page for BaseSearchListItemViewModel items: on appearing it focuses the search entry
 * after a delay if that entry is visible, a swipe hides any soft keyboard showing for an Entry,
 * and disappearing clears the list view's behaviours.
 */
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Views.Search;

public partial class SearchView : BaseSearchView<BaseSearchListItemViewModel>
{
    public SearchView(INavigationService navigationService) : base(navigationService)
    {
        InitializeComponent();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();

        // Remove any behaviours to prevent memory leaks
        listView.Behaviors.Clear();
    }

    async void SwipeGestureRecognizer_Swiped(object sender, Microsoft.Maui.Controls.SwipedEventArgs e)
    {
        // Dismiss the keyboard if it is showing for an Entry
        var entry = this.GetVisualTreeDescendants().OfType<Entry>().FirstOrDefault(x => x.IsSoftInputShowing());
        if (entry is not null)
        {
            await entry.HideSoftInputAsync(CancellationToken.None);
        }
    }

    protected override async void OnAppearing()
    {
        if ((Content.FindByName("searchEntry") as Entry).IsVisible)
        {
            // The delayed task isn't awaited, so base.OnAppearing runs before the focus happens;
            // Focus is posted to the main thread because UI controls must be touched there.
            System.Threading.Tasks.Task.Delay(250).ContinueWith(x =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ((Entry)Content.FindByName("searchEntry")).Focus();
                    });
            });
        }

        base.OnAppearing();
    }
}
