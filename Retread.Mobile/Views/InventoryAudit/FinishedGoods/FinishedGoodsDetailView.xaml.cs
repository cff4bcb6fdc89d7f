/*
 * Builds the finished-goods detail page in code: a site title with an icon, the item's part code,
 * tire details and scanned, total and variance quantities, a scanned filter, and a list of detail
 * rows. Item fields bind to the page's context, while captions resolve through the ancestor view
 * model. Resource lookups that fail give default rather than throwing.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Converters;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;

namespace Retread.Mobile.Views.InventoryAudit.FinishedGoods;

public partial class FinishedGoodsDetailView : BaseContentPage
{
	/// <summary>Called by the constructor (FinishedGoodsDetailView.maui.cs) once the page is built.</summary>
	partial void OnBuilt()
	{
		// These base-page settings are applied after the base constructor has run, so they win
		// over whatever that constructor set.
		ShowActionButton = false;
		ShowBottomBorder = false;
	}

	/// <summary>
	/// Builds the page in code; the converter and item template go into Resources before any
	/// control that reads them is created.
	/// </summary>
	private void InitializeComponent()
	{
		var varianceToColorConverter = new VarianceToColorConverter();
		varianceToColorConverter.SetAppThemeColor(VarianceToColorConverter.ZeroColorProperty, GetResource<Color>("Black"), GetResource<Color>("White"));
		varianceToColorConverter.SetAppThemeColor(VarianceToColorConverter.PositiveColorProperty, GetResource<Color>("Green"), GetResource<Color>("LightGreen"));
		varianceToColorConverter.SetAppThemeColor(VarianceToColorConverter.NegativeColorProperty, GetResource<Color>("Red"), GetResource<Color>("Pink"));
		Resources.Add("VarianceToColorConverter", varianceToColorConverter);

		var listItemTemplate = new DataTemplate();
		var templateLoader = new DetailListItemTemplateLoader
		{
			root = this,
			parentValues = new object[] { listItemTemplate, Resources, this }
		};
		listItemTemplate.LoadTemplate = templateLoader.LoadDataTemplate;
		Resources.Add("FinishedGoodsDetailListItemTemplate", listItemTemplate);

		var contentGrid = new Grid
		{
			Style = GetResource<Style>("ContentStyle"),
			HorizontalOptions = LayoutOptions.Fill,
			VerticalOptions = LayoutOptions.Fill,
			RowDefinitions = new RowDefinitionCollection(
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Star))
		};

		// Site title
		var siteIconSpan = new Span { FontFamily = "FontAwesomeSolid" };
		siteIconSpan.SetBinding(Span.TextProperty, new Binding("Site", converter: GetResource<IValueConverter>("RetreadShopToIconConverter")));
		var siteNameSpan = new Span();
		siteNameSpan.SetBinding(Span.TextProperty, new Binding("Site.UniqueName"));
		var siteFormattedText = new FormattedString();
		siteFormattedText.Spans.Add(siteIconSpan);
		siteFormattedText.Spans.Add(new Span { Text = " " });
		siteFormattedText.Spans.Add(siteNameSpan);

		var siteLabel = new Label
		{
			Style = GetResource<Style>("NavigationBarSubtitleStyle"),
			HorizontalOptions = LayoutOptions.FillAndExpand,
			HorizontalTextAlignment = TextAlignment.Center,
			FormattedText = siteFormattedText
		};
		Grid.SetRow(siteLabel, 0);
		contentGrid.Children.Add(siteLabel);

		var titleSeparator = new BoxView
		{
			HeightRequest = 3d,
			HorizontalOptions = LayoutOptions.Fill,
			BackgroundColor = GetResource<Color>("Yellow"),
			Margin = new Thickness(0d)
		};
		Grid.SetRow(titleSeparator, 1);
		contentGrid.Children.Add(titleSeparator);

		// Item details
		var detailGrid = new Grid
		{
			Padding = new Thickness(20d, 11d),
			RowSpacing = 0d,
			ColumnDefinitions = new ColumnDefinitionCollection(
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Auto)),
			RowDefinitions = new RowDefinitionCollection(
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto))
		};
		Grid.SetRow(detailGrid, 2);

		var partCodeLabel = new Label
		{
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.Center,
			Style = GetResource<Style>("ListItemTitleLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		partCodeLabel.SetBinding(Label.TextProperty, new Binding("FinishedGoodItemTwoOrThreePartCode"));
		Grid.SetColumn(partCodeLabel, 0);
		Grid.SetRow(partCodeLabel, 0);
		detailGrid.Children.Add(partCodeLabel);

		var itemCodeLabel = new Label
		{
			Margin = new Thickness(0d, 0d, 20d, 0d),
			HorizontalOptions = LayoutOptions.EndAndExpand,
			Style = GetResource<Style>("ListItemTitleLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		itemCodeLabel.SetBinding(Label.TextProperty, new Binding("ItemCode"));
		Grid.SetColumn(itemCodeLabel, 1);
		Grid.SetRow(itemCodeLabel, 0);
		detailGrid.Children.Add(itemCodeLabel);

		var tireInfoStack = new HorizontalStackLayout { HorizontalOptions = LayoutOptions.Start };
		Grid.SetColumn(tireInfoStack, 0);
		Grid.SetRow(tireInfoStack, 1);
		Grid.SetColumnSpan(tireInfoStack, 2);

		var tireSizeLabel = new Label
		{
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.Center,
			Style = GetResource<Style>("ListItemStrongLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		tireSizeLabel.SetBinding(Label.TextProperty, new Binding("TireSize"));
		tireInfoStack.Children.Add(tireSizeLabel);

		var tirePatternLabel = new Label
		{
			Margin = new Thickness(8d, 0d, 0d, 0d),
			VerticalOptions = LayoutOptions.Center,
			HorizontalOptions = LayoutOptions.Start,
			Style = GetResource<Style>("ListItemStrongLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		tirePatternLabel.SetBinding(Label.TextProperty, new Binding("TirePattern"));
		tireInfoStack.Children.Add(tirePatternLabel);

		var gradeLabel = new Label
		{
			Margin = new Thickness(8d, 0d, 0d, 0d),
			VerticalOptions = LayoutOptions.Center,
			HorizontalOptions = LayoutOptions.Start,
			Style = GetResource<Style>("ListItemStrongLabelStyle")
		};
		gradeLabel.SetBinding(Label.TextProperty, new Binding("GradeFormatted"));
		tireInfoStack.Children.Add(gradeLabel);

		detailGrid.Children.Add(tireInfoStack);

		// Quantities
		var quantityGrid = new Grid
		{
			ColumnDefinitions = new ColumnDefinitionCollection(
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Star)),
			RowDefinitions = new RowDefinitionCollection(
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto))
		};
		Grid.SetColumn(quantityGrid, 0);
		Grid.SetColumnSpan(quantityGrid, 2);
		Grid.SetRow(quantityGrid, 2);

		var scannedCaptionLabel = new Label
		{
			HorizontalOptions = LayoutOptions.End,
			Style = GetResource<Style>("ListItemLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		scannedCaptionLabel.SetBinding(Label.TextProperty, ViewModelBinding("ScannedLabel"));
		Grid.SetColumn(scannedCaptionLabel, 1);
		Grid.SetRow(scannedCaptionLabel, 0);
		quantityGrid.Children.Add(scannedCaptionLabel);

		var scannedQuantityLabel = new Label
		{
			HorizontalOptions = LayoutOptions.End,
			Style = GetResource<Style>("ListItemTitleLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		scannedQuantityLabel.SetBinding(Label.TextProperty, new Binding("ScannedQuantity"));
		Grid.SetColumn(scannedQuantityLabel, 1);
		Grid.SetRow(scannedQuantityLabel, 1);
		quantityGrid.Children.Add(scannedQuantityLabel);

		var firstDivider = new BoxView
		{
			Margin = new Thickness(20d, 0d),
			WidthRequest = 1d,
			VerticalOptions = LayoutOptions.Fill
		};
		firstDivider.SetAppThemeColor(VisualElement.BackgroundColorProperty, GetResource<Color>("Black"), GetResource<Color>("White"));
		Grid.SetRow(firstDivider, 0);
		Grid.SetColumn(firstDivider, 2);
		Grid.SetRowSpan(firstDivider, 2);
		quantityGrid.Children.Add(firstDivider);

		var totalCaptionLabel = new Label
		{
			HorizontalOptions = LayoutOptions.End,
			Style = GetResource<Style>("ListItemLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		totalCaptionLabel.SetBinding(Label.TextProperty, ViewModelBinding("TotalLabel"));
		Grid.SetColumn(totalCaptionLabel, 3);
		Grid.SetRow(totalCaptionLabel, 0);
		quantityGrid.Children.Add(totalCaptionLabel);

		var onHandQuantityLabel = new Label
		{
			HorizontalOptions = LayoutOptions.End,
			Style = GetResource<Style>("ListItemTitleLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		onHandQuantityLabel.SetBinding(Label.TextProperty, new Binding("OnHandQuantity"));
		Grid.SetColumn(onHandQuantityLabel, 3);
		Grid.SetRow(onHandQuantityLabel, 1);
		quantityGrid.Children.Add(onHandQuantityLabel);

		var secondDivider = new BoxView
		{
			Margin = new Thickness(20d, 0d),
			WidthRequest = 1d,
			VerticalOptions = LayoutOptions.Fill
		};
		secondDivider.SetAppThemeColor(VisualElement.BackgroundColorProperty, GetResource<Color>("Black"), GetResource<Color>("White"));
		Grid.SetRow(secondDivider, 0);
		Grid.SetColumn(secondDivider, 4);
		Grid.SetRowSpan(secondDivider, 2);
		quantityGrid.Children.Add(secondDivider);

		var varianceCaptionLabel = new Label
		{
			HorizontalOptions = LayoutOptions.End,
			Style = GetResource<Style>("ListItemLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		varianceCaptionLabel.SetBinding(Label.TextProperty, ViewModelBinding("VarianceLabel"));
		Grid.SetColumn(varianceCaptionLabel, 5);
		Grid.SetRow(varianceCaptionLabel, 0);
		quantityGrid.Children.Add(varianceCaptionLabel);

		var varianceQuantityLabel = new Label
		{
			HorizontalOptions = LayoutOptions.End,
			Style = GetResource<Style>("ListItemTitleLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		varianceQuantityLabel.SetBinding(Label.TextProperty, new Binding("QuantityVariance"));
		varianceQuantityLabel.SetBinding(Label.TextColorProperty, new Binding("VarianceAsDecimal", converter: varianceToColorConverter));
		Grid.SetColumn(varianceQuantityLabel, 5);
		Grid.SetRow(varianceQuantityLabel, 1);
		quantityGrid.Children.Add(varianceQuantityLabel);

		detailGrid.Children.Add(quantityGrid);
		contentGrid.Children.Add(detailGrid);

		var detailSeparator = new BoxView
		{
			HeightRequest = 3d,
			HorizontalOptions = LayoutOptions.Fill
		};
		detailSeparator.SetAppThemeColor(VisualElement.BackgroundColorProperty, GetResource<Color>("Gray2"), GetResource<Color>("LightBlue"));
		Grid.SetRow(detailSeparator, 3);
		contentGrid.Children.Add(detailSeparator);

		// Scanned filter
		var scannedFilter = new SegmentedControl
		{
			Margin = new Thickness(20d),
			HeightRequest = 45d,
			Style = GetResource<Style>("SegmentedControlTypeSelectorStyle"),
			IsVisible = true
		};
		scannedFilter.SetBinding(SegmentedControl.ItemsSourceProperty, new Binding("ScannedFilterOptions"));
		scannedFilter.SetBinding(SegmentedControl.SelectedItemProperty, new Binding("SelectedScannedFilterOption", BindingMode.TwoWay));
		scannedFilter.SetBinding(SegmentedControl.ItemSelectedCommandProperty, new Binding("FilterCommand"));
		Grid.SetRow(scannedFilter, 4);
		contentGrid.Children.Add(scannedFilter);

		var detailList = new AlternatingColorListView { ItemTemplate = listItemTemplate };
		detailList.SetBinding(ListView.ItemsSourceProperty, new Binding("DetailItems"));
		Grid.SetRow(detailList, 5);
		contentGrid.Children.Add(detailList);

		Content = contentGrid;
	}

	/// <summary>
	/// Resolves against the nearest ancestor whose BindingContext is a FinishedGoodsDetailViewModel
	/// rather than the item context.
	/// </summary>
	private static Binding ViewModelBinding(string path) =>
		new Binding(path, source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(FinishedGoodsDetailViewModel)));

	/// <summary>
	/// Returns default when there is no running application, the key is missing or the value is
	/// another type.
	/// </summary>
	private static T GetResource<T>(string key) =>
		Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value) && value is T typed
			? typed
			: default;
}
