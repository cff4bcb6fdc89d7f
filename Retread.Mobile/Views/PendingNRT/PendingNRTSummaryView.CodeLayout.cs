/*
 * Builds the summary page in code: a site header, a rule, labels for account, location and dates,
 * and a casing list sharing its row with a scan prompt whose visibility is bound to the list's
 * count.
 */
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.Interfaces.Services;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.ViewModels.PendingNRT;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.PendingNRT;

public partial class PendingNRTSummaryView : BaseContentPage
{
	public PendingNRTSummaryView(PendingNRTSummaryViewModel vm, IAppSettingsProvider appSettingsProvider)
		: base(appSettingsProvider: appSettingsProvider)
	{
		InitializeComponent();

		// The bindings made above resolve against this view model once it is assigned.
		BindingContext = vm;
	}

	private void InitializeComponent()
	{
		SetValue(ShowActionButtonProperty, true);
		SetValue(ShowBottomBorderProperty, false);
		SetValue(ActionButtonGlyphProperty, "\uF141");
		SetBinding(ActionButtonCommandProperty, nameof(PendingNRTSummaryViewModel.ShowListOptionsMenuCommand));
		SetBinding(EnableBarcodeScanProperty, nameof(PendingNRTSummaryViewModel.ShouldHandleBarcodeScans));
		SetBinding(BarcodeScanCommandProperty, nameof(PendingNRTSummaryViewModel.ScanBarcodeCommand));

		var contentGrid = new Grid
		{
			Style = FindStaticResource<Style>("ContentStyle"),
			HorizontalOptions = LayoutOptions.Fill,
			VerticalOptions = LayoutOptions.Fill
		};
		contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
		contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
		contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
		contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
		contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

		var siteLabel = new Label
		{
			Style = FindStaticResource<Style>("NavigationBarSubtitleStyle"),
			HorizontalOptions = LayoutOptions.FillAndExpand,
			HorizontalTextAlignment = TextAlignment.Center
		};
		var siteIconSpan = new Span { FontFamily = "FontAwesomeSolid" };
		siteIconSpan.SetBinding(Span.TextProperty, new Binding(nameof(PendingNRTSummaryViewModel.Site), converter: FindStaticResource<IValueConverter>("RetreadShopToIconConverter")));
		var siteNameSpan = new Span();
		siteNameSpan.SetBinding(Span.TextProperty, "Site.UniqueName");
		siteLabel.FormattedText = new FormattedString
		{
			Spans =
			{
				siteIconSpan,
				new Span { Text = " " },
				siteNameSpan
			}
		};
		contentGrid.Children.Add(siteLabel);

		var headerBorder = new BoxView
		{
			HeightRequest = 3,
			HorizontalOptions = LayoutOptions.Fill,
			BackgroundColor = FindStaticResource<Color>("Yellow")
		};
		Grid.SetRow(headerBorder, 1);
		contentGrid.Children.Add(headerBorder);

		var summaryGrid = new Grid
		{
			HorizontalOptions = LayoutOptions.FillAndExpand
		};
		summaryGrid.SetAppThemeColor(VisualElement.BackgroundColorProperty, FindStaticResource<Color>("LightBlue"), FindStaticResource<Color>("Black"));
		Grid.SetRow(summaryGrid, 2);
		summaryGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
		summaryGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
		summaryGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
		summaryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
		summaryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

		var accountNameLabel = new Label
		{
			Margin = new Thickness(16, 8, 0, 0),
			HorizontalOptions = LayoutOptions.StartAndExpand,
			Style = FindStaticResource<Style>("ListItemInfoLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		accountNameLabel.SetBinding(Label.TextProperty, nameof(PendingNRTSummaryViewModel.AccountNameLabel));
		Grid.SetColumn(accountNameLabel, 0);
		Grid.SetRow(accountNameLabel, 0);
		summaryGrid.Children.Add(accountNameLabel);

		var locationNameLabel = new Label
		{
			Margin = new Thickness(16, 0, 0, 0),
			FontAttributes = FontAttributes.Bold,
			HorizontalOptions = LayoutOptions.StartAndExpand,
			Style = FindStaticResource<Style>("ListItemStrongLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		locationNameLabel.SetBinding(Label.TextProperty, nameof(PendingNRTSummaryViewModel.LocationNameLabel));
		Grid.SetColumn(locationNameLabel, 0);
		Grid.SetRow(locationNameLabel, 1);
		summaryGrid.Children.Add(locationNameLabel);

		var startDateLabel = new Label
		{
			Margin = new Thickness(16, 0, 0, 8),
			HorizontalOptions = LayoutOptions.StartAndExpand,
			Style = FindStaticResource<Style>("ListItemInfoLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		startDateLabel.SetBinding(Label.TextProperty, nameof(PendingNRTSummaryViewModel.StartDateLabel));
		Grid.SetColumn(startDateLabel, 0);
		Grid.SetRow(startDateLabel, 2);
		summaryGrid.Children.Add(startDateLabel);

		var accountTypeLabel = new Label
		{
			Margin = new Thickness(0, 0, 16, 8),
			HorizontalOptions = LayoutOptions.End,
			Style = FindStaticResource<Style>("ListItemInfoLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		accountTypeLabel.SetBinding(Label.TextProperty, nameof(PendingNRTSummaryViewModel.AccountTypeLabel));
		Grid.SetColumn(accountTypeLabel, 1);
		Grid.SetRow(accountTypeLabel, 2);
		summaryGrid.Children.Add(accountTypeLabel);

		contentGrid.Children.Add(summaryGrid);

		var summaryBorder = new BoxView
		{
			HeightRequest = 2,
			HorizontalOptions = LayoutOptions.Fill
		};
		Grid.SetRow(summaryBorder, 3);
		summaryBorder.SetAppThemeColor(VisualElement.BackgroundColorProperty, FindStaticResource<Color>("Gray1"), FindStaticResource<Color>("Gray3"));
		contentGrid.Children.Add(summaryBorder);

		var casingListView = new AlternatingColorListView
		{
			HorizontalOptions = LayoutOptions.Fill,
			VerticalOptions = LayoutOptions.Fill
		};
		Grid.SetRow(casingListView, 4);
		casingListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, nameof(PendingNRTSummaryViewModel.CasingListItems));
		casingListView.ItemTemplate = new DataTemplate(LoadCasingListItemTemplate);

		var itemTappedBehavior = new EventToCommandBehavior
		{
			EventName = "ItemTapped"
		};
		itemTappedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, nameof(PendingNRTSummaryViewModel.GoToEditCasingCommand));
		itemTappedBehavior.EventArgsConverter = FindStaticResource<IValueConverter>("ItemTappedEventArgsConverter");
		casingListView.Behaviors.Add(itemTappedBehavior);
		contentGrid.Children.Add(casingListView);

		var scanToStartLabel = new Label
		{
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.FillAndExpand,
			HorizontalTextAlignment = TextAlignment.Center,
			VerticalTextAlignment = TextAlignment.Center
		};
		Grid.SetRow(scanToStartLabel, 4);
		scanToStartLabel.SetBinding(Label.TextProperty, nameof(PendingNRTSummaryViewModel.ScanToStartLabel));
		scanToStartLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("CasingListItems.Count", converter: FindStaticResource<IValueConverter>("IsEqualConverter"), converterParameter: ZeroCasingItemCount));
		scanToStartLabel.Style = FindStaticResource<Style>("ListItemLargeLabelStyle");
		contentGrid.Children.Add(scanToStartLabel);

		Content = contentGrid;
	}

	private static T FindStaticResource<T>(string key)
	{
		// A missing key or no running app returns default, such as a null style, rather than
		// throwing.
		if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
		{
			return (T)value;
		}

		return default;
	}
}
