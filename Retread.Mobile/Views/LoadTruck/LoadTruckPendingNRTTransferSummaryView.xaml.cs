/*
 * Builds the page in code: a transfer header, a sort bar, an error banner shown while
 * ScanningErrorCount isn't 0, and the barcode list sharing its row with an empty-state label.
 */
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.LoadTruck;
using Retread.Mobile.Resources.Fonts;
using LoadTruckPendingNRTTransferSummaryViewModel = Retread.Mobile.Mvvm.ViewModels.LoadTruck.LoadTruckPendingNRTTransferSummaryViewModel;

namespace Retread.Mobile.Views.LoadTruck;

public partial class LoadTruckPendingNRTTransferSummaryView : BaseContentPage
{
	private void InitializeComponent()
	{
		INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
		NameScope.SetNameScope(this, nameScope);
		nameScope.RegisterName("view", this);
		StyleId ??= "view";

		SetBinding(TitleProperty, new Binding("PageTitle"));
		SetValue(ShowActionButtonProperty, true);
		SetBinding(ActionButtonCommandProperty, new Binding("ShowPageOptionsCommand"));
		SetValue(EnableBarcodeScanProperty, true);
		SetBinding(BarcodeScanCommandProperty, new Binding("BarcodeScannedCommand"));

		var casingListItem = new DataTemplate(CreateBarcodeItemCell);
		Resources.Add("CasingListItem", casingListItem);

		var rootGrid = new Grid
		{
			HorizontalOptions = LayoutOptions.Fill,
			VerticalOptions = LayoutOptions.Fill,
			RowDefinitions =
			{
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Star),
			},
			Style = FindStaticResource<Style>("ContentStyle"),
		};

		var headerGrid = new Grid
		{
			Padding = new Thickness(20, 12, 20, 12),
			RowSpacing = 0,
			Style = FindStaticResource<Style>("HeaderGridStyle"),
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Auto),
			},
			RowDefinitions =
			{
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
			},
		};

		var titleLabel = new Label
		{
			HorizontalOptions = LayoutOptions.Start,
			Margin = new Thickness(0, 0, 0, 6),
			Style = FindStaticResource<Style>("ListItemInfoLabelStyle"),
		};
		titleLabel.SetBinding(Label.TextProperty, "Title");
		headerGrid.Add(titleLabel);

		var deliveryNoteLabel = new Label
		{
			Margin = new Thickness(0, 0, 0, 6),
			HorizontalOptions = LayoutOptions.Start,
			Style = FindStaticResource<Style>("ListItemTitleLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation,
		};
		deliveryNoteLabel.SetBinding(Label.TextProperty, "DeliveryNoteNumber");
		deliveryNoteLabel.SetBinding(VisualElement.IsVisibleProperty, "IsFromWeb");
		headerGrid.Add(deliveryNoteLabel, 0, 1);

		var fromLocationLabel = new Label
		{
			HorizontalOptions = LayoutOptions.Start,
			Margin = new Thickness(0, 0, 0, 3),
			Style = FindStaticResource<Style>("ListItemInfoLabelStyle"),
		};
		fromLocationLabel.SetBinding(Label.TextProperty, "FromLocationDisplay");
		headerGrid.Add(fromLocationLabel, 0, 2);

		var toLocationLabel = new Label
		{
			Margin = new Thickness(0, 0, 0, 8),
			Style = FindStaticResource<Style>("ListItemStrongLabelStyle"),
			LineBreakMode = LineBreakMode.WordWrap,
		};
		toLocationLabel.SetBinding(Label.TextProperty, "ToLocationDisplay");
		Grid.SetColumnSpan(toLocationLabel, 2);
		headerGrid.Add(toLocationLabel, 0, 3);

		var requestedDeliveryDateLabel = new Label
		{
			HorizontalOptions = LayoutOptions.Start,
			Style = FindStaticResource<Style>("ListItemInfoLabelStyle"),
		};
		requestedDeliveryDateLabel.SetBinding(Label.TextProperty, "RequestedDeliveryDateDisplay");
		headerGrid.Add(requestedDeliveryDateLabel, 0, 4);

		var casingCountLabel = new CasingCountLabel
		{
			Margin = new Thickness(0),
			HorizontalOptions = LayoutOptions.End,
			VerticalOptions = LayoutOptions.Start,
		};
		casingCountLabel.SetBinding(CasingCountLabel.TotalCountProperty, "ScannedCasingCount");
		Grid.SetRowSpan(casingCountLabel, 2);
		headerGrid.Add(casingCountLabel, 1, 0);

		rootGrid.Add(headerGrid);

		var sortGrid = new Grid
		{
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Auto),
			},
			Style = FindStaticResource<Style>("SecondaryHeaderGridStyle"),
			HorizontalOptions = LayoutOptions.Fill,
			VerticalOptions = LayoutOptions.Start,
			HeightRequest = 50,
		};

		var sortByLabel = new Label
		{
			HorizontalOptions = LayoutOptions.StartAndExpand,
			VerticalOptions = LayoutOptions.Center,
			Style = FindStaticResource<Style>("SecondaryHeaderLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation,
			Margin = new Thickness(20, 5),
		};
		sortByLabel.SetBinding(Label.TextProperty, "SortByLabel");
		sortGrid.Add(sortByLabel, 0, 0);

		var selectedSortLabel = new Label
		{
			HorizontalOptions = LayoutOptions.End,
			VerticalOptions = LayoutOptions.CenterAndExpand,
			Style = FindStaticResource<Style>("SecondaryHeaderLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation,
			Margin = new Thickness(5),
		};
		selectedSortLabel.SetBinding(Label.TextProperty, "SelectedCasingSortOption.Label");
		sortGrid.Add(selectedSortLabel, 1, 0);

		var sortButton = new Button
		{
			Margin = new Thickness(5, 5, 20, 5),
			HorizontalOptions = LayoutOptions.End,
			VerticalOptions = LayoutOptions.Center,
			Padding = new Thickness(3),
			Style = FindStaticResource<Style>("SecondaryHeaderIconButtonStyle"),
			Text = FontAwesomeIcons.SORT_DOWN,
		};
		sortButton.SetBinding(Button.CommandProperty, "ShowSortOptionsCommand");
		sortGrid.Add(sortButton, 2, 0);

		Grid.SetRow(sortGrid, 1);
		rootGrid.Add(sortGrid);

		var scanningErrorLabel = new Label
		{
			Padding = new Thickness(15, 10, 15, 10),
			Style = FindStaticResource<Style>("ListItemStrongLabelStyle"),
			BackgroundColor = FindStaticResource<Color>("Red"),
			TextColor = FindStaticResource<Color>("White"),
			HorizontalOptions = LayoutOptions.Fill,
			HorizontalTextAlignment = TextAlignment.Center,
		};
		scanningErrorLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ScanningErrorCount", converter: FindStaticResource<IValueConverter>("IsNotEqualConverter"), converterParameter: 0));

		var scanningErrorTextSpan = new Span { FontAttributes = FontAttributes.Bold };
		scanningErrorTextSpan.SetBinding(Span.TextProperty, "ScanningErrorLabel");
		var scanningErrorCountSpan = new Span { FontAttributes = FontAttributes.Bold };
		scanningErrorCountSpan.SetBinding(Span.TextProperty, "ScanningErrorCount");

		scanningErrorLabel.FormattedText = new FormattedString
		{
			Spans =
			{
				new Span { Text = FontAwesomeIcons.EXCLAMATION_CIRCLE, FontFamily = "FontAwesomeSolid" },
				new Span { Text = "  " },
				scanningErrorTextSpan,
				new Span { Text = " (", FontAttributes = FontAttributes.Bold },
				scanningErrorCountSpan,
				new Span { Text = ")", FontAttributes = FontAttributes.Bold },
			},
		};
		Grid.SetRow(scanningErrorLabel, 2);
		rootGrid.Add(scanningErrorLabel);

		var barcodeListView = new AlternatingColorListView
		{
			HorizontalOptions = LayoutOptions.Fill,
		};
		barcodeListView.SetBinding(ListView.ItemsSourceProperty, "BarcodeList");
		barcodeListView.ItemTemplate = casingListItem;
		barcodeListView.IsVisible = true;

		var itemTappedBehavior = new EventToCommandBehavior
		{
			EventName = "ItemTapped",
		};
		itemTappedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "ShowItemErrorCommand");
		itemTappedBehavior.EventArgsConverter = FindStaticResource<IValueConverter>("ItemTappedEventArgsConverter");
		barcodeListView.Behaviors.Add(itemTappedBehavior);

		Grid.SetRow(barcodeListView, 3);
		rootGrid.Add(barcodeListView);

		var emptyLabel = new Label
		{
			HorizontalOptions = LayoutOptions.Fill,
			VerticalOptions = LayoutOptions.Fill,
			HorizontalTextAlignment = TextAlignment.Center,
			VerticalTextAlignment = TextAlignment.Center,
			Style = FindStaticResource<Style>("EmptyLabelStyle"),
		};
		emptyLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("BarcodeList.Count", converter: FindStaticResource<IValueConverter>("IsEqualConverter"), converterParameter: 0));
		emptyLabel.SetBinding(Label.TextProperty, "ScanToStart");
		Grid.SetRow(emptyLabel, 3);
		rootGrid.Add(emptyLabel);

		Content = rootGrid;
	}

	/// <summary>
	/// Reads the application-wide resources, so a missing key or a mismatched type throws while the
	/// page is built.
	/// </summary>
	private static T FindStaticResource<T>(string key) => (T)Application.Current!.Resources[key];
}
