/*
 * Builds the account search page in code: a search bar, two optional segmented filters, a warning
 * line, a results list, and a no-results message with a button, all bound by property name to an
 * AccountSearchViewModel. Each binding path resolves against the page's BindingContext, so the
 * view model's property names must match these nameof targets. Both filters and the search bar
 * start view-model commands that refresh SearchResults, which the list shows. Each list row is
 * built from the XAML row template, so that template must be loaded before the list makes any
 * rows.
 */
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Views.Search;

[XamlCompilation(XamlCompilationOptions.Compile)]
#pragma warning disable CA1806 // Do not ignore method results
public partial class AccountSearchView : BaseContentPage
{
	/// <summary>
	/// Builds the page's content in code, below the XAML's resources and row template; the
	/// warning row and the results list share row 3 with the no-results layout, which overlays
	/// the list.
	/// </summary>
	private void BuildContent()
	{
		view = this;

		// Set directly rather than bound, so the search bar stays shown whatever the view model
		// holds.
		SetValue(ShowSearchBarProperty, true);
		this.SetBinding(SearchButtonCommandProperty, nameof(AccountSearchViewModel.FilterViaSearchBarCommand));
		// TwoWay so that text typed into the bar reaches SearchText before
		// FilterViaSearchBarCommand reads it.
		this.SetBinding(SearchTextProperty, nameof(AccountSearchViewModel.SearchText), BindingMode.TwoWay);
		this.SetBinding(SearchPlaceholderProperty, nameof(AccountSearchViewModel.SearchPrompt));
		this.SetBinding(ShowSearchOptionsProperty, nameof(AccountSearchViewModel.ShowAdvancedSearch));
		this.SetBinding(SearchOptionsCommandProperty, nameof(AccountSearchViewModel.GoToAdvancedViewCommand));
		this.SetBinding(TitleProperty, nameof(AccountSearchViewModel.PageTitle));

		// The three Auto rows hold the optional filters and the warning; when one is hidden it
		// takes no height, so the results row (Star) gets the rest of the page.
		var grid = new Grid
		{
			RowDefinitions =
			{
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Star),
			},
			Style = (Style)Application.Current!.Resources["ContentStyle"],
		};

		var favoritesSelector = new SegmentedControl
		{
			Margin = new Thickness(20),
			HeightRequest = 45,
		};
		Grid.SetRow(favoritesSelector, 0);
		favoritesSelector.SetBinding(SegmentedControl.ItemsSourceProperty, nameof(AccountSearchViewModel.FavoritesOptions));
		favoritesSelector.SetBinding(SegmentedControl.SelectedItemProperty, nameof(AccountSearchViewModel.SelectedFavoriteOption), BindingMode.TwoWay);
		// Both selectors run the same FilterAccountsCommand, so it has to combine
		// SelectedFavoriteOption and SelectedAccountType itself rather than rely on which control
		// fired.
		favoritesSelector.SetBinding(SegmentedControl.ItemSelectedCommandProperty, nameof(AccountSearchViewModel.FilterAccountsCommand));
		favoritesSelector.Style = (Style)Application.Current.Resources["SegmentedControlTypeSelectorStyle"];
		favoritesSelector.SetBinding(IsVisibleProperty, nameof(AccountSearchViewModel.ShowFavorites));
		grid.Children.Add(favoritesSelector);

		var accountTypeSelector = new SegmentedControl
		{
			Margin = new Thickness(20),
			HeightRequest = 45,
		};
		Grid.SetRow(accountTypeSelector, 1);
		accountTypeSelector.SetBinding(SegmentedControl.ItemsSourceProperty, nameof(AccountSearchViewModel.AccountTypeOptions));
		accountTypeSelector.SetBinding(SegmentedControl.SelectedItemProperty, nameof(AccountSearchViewModel.SelectedAccountType), BindingMode.TwoWay);
		accountTypeSelector.SetBinding(SegmentedControl.ItemSelectedCommandProperty, nameof(AccountSearchViewModel.FilterAccountsCommand));
		accountTypeSelector.Style = (Style)Application.Current.Resources["SegmentedControlTypeSelectorStyle"];
		accountTypeSelector.SetBinding(IsVisibleProperty, nameof(AccountSearchViewModel.ShowAccountTypeFilter));
		grid.Children.Add(accountTypeSelector);

		var resultWarningLabel = new Label
		{
			Padding = new Thickness(3),
			HorizontalTextAlignment = TextAlignment.Center,
			Style = (Style)Application.Current.Resources["GroupHeaderLabelStyle"],
		};
		Grid.SetRow(resultWarningLabel, 2);
		resultWarningLabel.SetBinding(Label.TextProperty, nameof(AccountSearchViewModel.ResultWarningLabel));
		resultWarningLabel.SetBinding(IsVisibleProperty, nameof(AccountSearchViewModel.ShowResultWarning));
		grid.Children.Add(resultWarningLabel);

		var resultsList = new AlternatingColorListView
		{
			SelectionMode = ListViewSelectionMode.Single,
			SeparatorVisibility = SeparatorVisibility.Default,
		};
		Grid.SetRow(resultsList, 3);
		resultsList.SetBinding(ListView.ItemsSourceProperty, nameof(AccountSearchViewModel.SearchResults));
		// TwoWay so a tapped row sets SelectedItem in the view model.
		resultsList.SetBinding(ListView.SelectedItemProperty, nameof(AccountSearchViewModel.SelectedItem), BindingMode.TwoWay);
		resultsList.Scrolled += AlternatingColorListView_Scrolled;
		// A factory template calls LoadSearchResultTemplate for each row; ElementItemTemplate is
		// dereferenced with !, so a null template throws there.
		resultsList.ItemTemplate = new DataTemplate(LoadSearchResultTemplate);
		grid.Children.Add(resultsList);

		var noResultsLayout = new StackLayout
		{
			HorizontalOptions = LayoutOptions.Center,
			VerticalOptions = LayoutOptions.Center,
		};
		// Shares row 3 with the list and is centred in it, so it sits over the list area rather
		// than taking its own row.
		Grid.SetRow(noResultsLayout, 3);

		var noResultsLabel = new Label
		{
			HorizontalTextAlignment = TextAlignment.Center,
			VerticalTextAlignment = TextAlignment.Center,
			Margin = new Thickness(0, 10, 0, 0),
		};
		noResultsLabel.SetBinding(Label.TextProperty, nameof(AccountSearchViewModel.NoResultsFoundLabel));
		// The label and the button below hide on separate flags, so either can show alone.
		noResultsLabel.SetBinding(IsVisibleProperty, nameof(AccountSearchViewModel.NoResultsFound));
		noResultsLayout.Children.Add(noResultsLabel);

		var searchOnlineButton = new Button
		{
			Margin = new Thickness(0, 10, 0, 0),
		};
		searchOnlineButton.SetBinding(Button.TextProperty, nameof(AccountSearchViewModel.SearchOnlineLabel));
		searchOnlineButton.SetBinding(IsVisibleProperty, nameof(AccountSearchViewModel.IsSearchOnlineButtonVisible));
		searchOnlineButton.SetBinding(Button.CommandProperty, nameof(AccountSearchViewModel.SearchOnlineSelectedCommand));
		noResultsLayout.Children.Add(searchOnlineButton);

		// Added after the list, so in the shared row it is drawn on top and its button stays
		// tappable.
		grid.Children.Add(noResultsLayout);

		Content = grid;
	}

	/// <summary>One row of the results: the XAML's row template.</summary>
	private object LoadSearchResultTemplate() => ElementItemTemplate!.CreateContent();
}
#pragma warning restore CA1806 // Do not ignore method results
