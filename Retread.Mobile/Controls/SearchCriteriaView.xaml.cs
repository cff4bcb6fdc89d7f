/*
 * On a swipe, hides the on-screen keyboard if any Entry inside this XAML control is showing it.
 */
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Controls;

public partial class SearchCriteriaView
{
	public SearchCriteriaView()
	{
		InitializeComponent();
	}

	private async void SwipeGestureRecognizer_Swiped(object sender, SwipedEventArgs e)
	{
		// Only the first such Entry is used; if none is found, the swipe does nothing.
		var txtEntry = this.GetVisualTreeDescendants().OfType<Entry>().FirstOrDefault(x => x.IsSoftInputShowing());
		if (txtEntry is not null)
			await txtEntry.HideSoftInputAsync(CancellationToken.None);
	}
}
