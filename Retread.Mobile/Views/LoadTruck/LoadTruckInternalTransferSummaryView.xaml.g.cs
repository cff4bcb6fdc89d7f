using System.Collections.Generic;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.LoadTruck;

public partial class LoadTruckInternalTransferSummaryView
{
	private LoadTruckInternalTransferSummaryView view;

	[System.Diagnostics.CodeAnalysis.MemberNotNull("view")]
	private void InitializeComponent()
	{
		INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
		NameScope.SetNameScope(this, nameScope);
		nameScope.RegisterName("view", this);
		if (StyleId == null)
			StyleId = "view";
		view = this;

		T FindResource<T>(string key) =>
			Resources.TryGetValue(key, out var value) || Application.Current!.Resources.TryGetValue(key, out value)
				? (T)value
				: throw new KeyNotFoundException($"StaticResource not found for key {key}");

		SetBinding(Page.TitleProperty, new Binding("PageTitle"));
		SetValue(BaseContentPage.ShowActionButtonProperty, true);
		SetBinding(BaseContentPage.ActionButtonCommandProperty, new Binding("ShowPageOptionsCommand"));
		SetValue(BaseContentPage.EnableBarcodeScanProperty, true);
		SetBinding(BaseContentPage.BarcodeScanCommandProperty, new Binding("BarcodeScannedCommand"));

		Resources.Add("CasingListItem", LoadDataTemplate());

		var grid = new Grid
		{
			HorizontalOptions = LayoutOptions.Fill,
			VerticalOptions = LayoutOptions.Fill,
			RowDefinitions = new RowDefinitionCollection(
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Star))
		};
		grid.Style = FindResource<Style>("ContentStyle");

		var headerGrid = new Grid
		{
			Padding = new Thickness(20d, 12d, 20d, 12d),
			RowSpacing = 0d
		};
		headerGrid.Style = FindResource<Style>("HeaderGridStyle");
		headerGrid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
		headerGrid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Auto));
		for (int row = 0; row < 6; row++)
			headerGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));

		var titleLabel = new Label
		{
			HorizontalOptions = LayoutOptions.Start,
			Margin = new Thickness(0d, 0d, 0d, 6d)
		};
		titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));
		titleLabel.Style = FindResource<Style>("ListItemInfoLabelStyle");
		headerGrid.Children.Add(titleLabel);

		var deliveryNoteLabel = new Label
		{
			Margin = new Thickness(0d, 0d, 0d, 6d),
			HorizontalOptions = LayoutOptions.Start
		};
		deliveryNoteLabel.SetBinding(Label.TextProperty, new Binding("DeliveryNoteNumber"));
		Grid.SetColumn(deliveryNoteLabel, 0);
		Grid.SetRow(deliveryNoteLabel, 1);
		deliveryNoteLabel.Style = FindResource<Style>("ListItemTitleLabelStyle");
		deliveryNoteLabel.LineBreakMode = LineBreakMode.TailTruncation;
		deliveryNoteLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFromWeb"));
		headerGrid.Children.Add(deliveryNoteLabel);

		var fromLocationLabel = new Label
		{
			HorizontalOptions = LayoutOptions.Start,
			Margin = new Thickness(0d, 0d, 0d, 3d)
		};
		fromLocationLabel.SetBinding(Label.TextProperty, new Binding("FromLocationDisplay"));
		Grid.SetColumn(fromLocationLabel, 0);
		Grid.SetRow(fromLocationLabel, 2);
		fromLocationLabel.Style = FindResource<Style>("ListItemInfoLabelStyle");
		headerGrid.Children.Add(fromLocationLabel);

		var toLocationLabel = new Label
		{
			Margin = new Thickness(0d, 0d, 0d, 8d)
		};
		toLocationLabel.SetBinding(Label.TextProperty, new Binding("ToLocationDisplay"));
		Grid.SetColumn(toLocationLabel, 0);
		Grid.SetRow(toLocationLabel, 3);
		Grid.SetColumnSpan(toLocationLabel, 2);
		toLocationLabel.Style = FindResource<Style>("ListItemStrongLabelStyle");
		toLocationLabel.LineBreakMode = LineBreakMode.WordWrap;
		headerGrid.Children.Add(toLocationLabel);

		var requestedDeliveryDateLabel = new Label
		{
			HorizontalOptions = LayoutOptions.Start
		};
		requestedDeliveryDateLabel.SetBinding(Label.TextProperty, new Binding("RequestedDeliveryDateDisplay"));
		Grid.SetColumn(requestedDeliveryDateLabel, 0);
		Grid.SetRow(requestedDeliveryDateLabel, 4);
		requestedDeliveryDateLabel.Style = FindResource<Style>("ListItemInfoLabelStyle");
		headerGrid.Children.Add(requestedDeliveryDateLabel);

		var casingCountLabel = new CasingCountLabel
		{
			Margin = new Thickness(0d),
			HorizontalOptions = LayoutOptions.End,
			VerticalOptions = LayoutOptions.Start
		};
		Grid.SetColumn(casingCountLabel, 1);
		Grid.SetRow(casingCountLabel, 0);
		Grid.SetRowSpan(casingCountLabel, 2);
		casingCountLabel.SetBinding(CasingCountLabel.TotalCountProperty, new Binding("ScannedCasingCount"));
		headerGrid.Children.Add(casingCountLabel);
		grid.Children.Add(headerGrid);

		var sortGrid = new Grid
		{
			ColumnDefinitions = new ColumnDefinitionCollection(
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Auto))
		};
		Grid.SetRow(sortGrid, 1);
		sortGrid.Style = FindResource<Style>("SecondaryHeaderGridStyle");
		sortGrid.HorizontalOptions = LayoutOptions.Fill;
		sortGrid.VerticalOptions = LayoutOptions.Start;
		sortGrid.HeightRequest = 50d;

		var sortByLabel = new Label
		{
			HorizontalOptions = LayoutOptions.StartAndExpand,
			VerticalOptions = LayoutOptions.Center
		};
		sortByLabel.SetBinding(Label.TextProperty, new Binding("SortByLabel"));
		Grid.SetColumn(sortByLabel, 0);
		sortByLabel.Style = FindResource<Style>("SecondaryHeaderLabelStyle");
		sortByLabel.LineBreakMode = LineBreakMode.TailTruncation;
		sortByLabel.Margin = new Thickness(20d, 5d);
		sortGrid.Children.Add(sortByLabel);

		var sortOptionLabel = new Label
		{
			HorizontalOptions = LayoutOptions.End,
			VerticalOptions = LayoutOptions.CenterAndExpand
		};
		sortOptionLabel.SetBinding(Label.TextProperty, new Binding("SelectedCasingSortOption.Label"));
		Grid.SetColumn(sortOptionLabel, 1);
		sortOptionLabel.Style = FindResource<Style>("SecondaryHeaderLabelStyle");
		sortOptionLabel.LineBreakMode = LineBreakMode.TailTruncation;
		sortOptionLabel.Margin = new Thickness(5d);
		sortGrid.Children.Add(sortOptionLabel);

		var sortButton = new Button
		{
			Margin = new Thickness(5d, 5d, 20d, 5d),
			HorizontalOptions = LayoutOptions.End,
			VerticalOptions = LayoutOptions.Center,
			Padding = new Thickness(3d)
		};
		Grid.SetColumn(sortButton, 2);
		sortButton.Style = FindResource<Style>("SecondaryHeaderIconButtonStyle");
		sortButton.Text = FontAwesomeIcons.SORT_DOWN;
		sortButton.SetBinding(Button.CommandProperty, new Binding("ShowSortOptionsCommand"));
		sortGrid.Children.Add(sortButton);
		grid.Children.Add(sortGrid);

		var scanningErrorLabel = new Label
		{
			Padding = new Thickness(15d, 10d, 15d, 10d)
		};
		Grid.SetRow(scanningErrorLabel, 2);
		scanningErrorLabel.Style = FindResource<Style>("ListItemStrongLabelStyle");
		scanningErrorLabel.BackgroundColor = FindResource<Color>("Red");
		scanningErrorLabel.TextColor = FindResource<Color>("White");
		scanningErrorLabel.HorizontalOptions = LayoutOptions.Fill;
		scanningErrorLabel.HorizontalTextAlignment = TextAlignment.Center;
		scanningErrorLabel.SetBinding(VisualElement.IsVisibleProperty,
			new Binding("ScanningErrorCount", converter: FindResource<IValueConverter>("IsNotEqualConverter"), converterParameter: 0));

		var errorText = new FormattedString();
		errorText.Spans.Add(new Span { Text = FontAwesomeIcons.EXCLAMATION_CIRCLE, FontFamily = "FontAwesomeSolid" });
		errorText.Spans.Add(new Span { Text = "  " });
		var errorLabelSpan = new Span { FontAttributes = FontAttributes.Bold };
		errorLabelSpan.SetBinding(Span.TextProperty, new Binding("ScanningErrorLabel"));
		errorText.Spans.Add(errorLabelSpan);
		errorText.Spans.Add(new Span { Text = " (", FontAttributes = FontAttributes.Bold });
		var errorCountSpan = new Span { FontAttributes = FontAttributes.Bold };
		errorCountSpan.SetBinding(Span.TextProperty, new Binding("ScanningErrorCount"));
		errorText.Spans.Add(errorCountSpan);
		errorText.Spans.Add(new Span { Text = ")", FontAttributes = FontAttributes.Bold });
		scanningErrorLabel.FormattedText = errorText;
		grid.Children.Add(scanningErrorLabel);

		var listView = new AlternatingColorListView
		{
			HorizontalOptions = LayoutOptions.Fill
		};
		Grid.SetRow(listView, 3);
		listView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, new Binding("BarcodeList"));
		listView.ItemTemplate = FindResource<DataTemplate>("CasingListItem");
		listView.IsVisible = true;

		var itemTappedBehavior = new EventToCommandBehavior
		{
			EventName = "ItemTapped"
		};
		itemTappedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("ShowItemErrorCommand"));
		itemTappedBehavior.EventArgsConverter = FindResource<IValueConverter>("ItemTappedEventArgsConverter");
		listView.Behaviors.Add(itemTappedBehavior);
		grid.Children.Add(listView);

		var emptyLabel = new Label();
		Grid.SetRow(emptyLabel, 3);
		emptyLabel.SetBinding(VisualElement.IsVisibleProperty,
			new Binding("BarcodeList.Count", converter: FindResource<IValueConverter>("IsEqualConverter"), converterParameter: 0));
		emptyLabel.SetBinding(Label.TextProperty, new Binding("ScanToStart"));
		emptyLabel.HorizontalOptions = LayoutOptions.Fill;
		emptyLabel.VerticalOptions = LayoutOptions.Fill;
		emptyLabel.HorizontalTextAlignment = TextAlignment.Center;
		emptyLabel.VerticalTextAlignment = TextAlignment.Center;
		emptyLabel.Style = FindResource<Style>("EmptyLabelStyle");
		grid.Children.Add(emptyLabel);

		Content = grid;
	}
}
