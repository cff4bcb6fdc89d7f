/*
 * Builds the casing inventory detail page in code: resources first, then a six-row grid of site
 * heading, casing header with counts, scanned filter and detail list.
 */
#pragma warning disable 419, 1587, 1591
using System;
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Converters;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings;


namespace Retread.Mobile.Views.InventoryAudit.Casings
{
	public partial class CasingInventoryDetailView : Retread.Mobile.Views.BaseContentPage
	{
		/// <summary>
		/// The variance color converter must be added to Resources before the variance label looks
		/// it up by key.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ResourceDictionary();
			Resources = resources;

			var varianceToColorConverter = new VarianceToColorConverter();
			varianceToColorConverter.SetAppThemeColor(VarianceToColorConverter.ZeroColorProperty, (Color)FindStaticResource("Black"), (Color)FindStaticResource("White"));
			varianceToColorConverter.SetAppThemeColor(VarianceToColorConverter.PositiveColorProperty, (Color)FindStaticResource("Green"), (Color)FindStaticResource("LightGreen"));
			varianceToColorConverter.SetAppThemeColor(VarianceToColorConverter.NegativeColorProperty, (Color)FindStaticResource("Red"), (Color)FindStaticResource("Pink"));
			resources.Add("VarianceToColorConverter", varianceToColorConverter);

			resources.Add("CasingInventoryDetailListItemTemplate", new DataTemplate(LoadDataTemplate));

			SetValue(ShowBottomBorderProperty, false);
			Resources = resources;

			var contentGrid = new Grid
			{
				Style = (Style)FindStaticResource("ContentStyle"),
				HorizontalOptions = LayoutOptions.Fill,
				VerticalOptions = LayoutOptions.Fill,
				RowDefinitions =
				{
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Star)
				}
			};

			// Shop heading
			var siteIconSpan = new Span { FontFamily = "FontAwesomeSolid" };
			siteIconSpan.SetBinding(Span.TextProperty, new Binding("Site", converter: (IValueConverter)FindStaticResource("RetreadShopToIconConverter")));
			var siteNameSpan = new Span();
			siteNameSpan.SetBinding(Span.TextProperty, new Binding("Site.UniqueName"));
			var siteLabel = new Label
			{
				Style = (Style)FindStaticResource("NavigationBarSubtitleStyle"),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.Center,
				FormattedText = new FormattedString
				{
					Spans = { siteIconSpan, new Span { Text = " " }, siteNameSpan }
				}
			};
			Grid.SetRow(siteLabel, 0);
			contentGrid.Children.Add(siteLabel);

			var headingDivider = new BoxView
			{
				HeightRequest = 3d,
				HorizontalOptions = LayoutOptions.Fill,
				BackgroundColor = (Color)FindStaticResource("Yellow"),
				Margin = new Thickness(0d)
			};
			Grid.SetRow(headingDivider, 1);
			contentGrid.Children.Add(headingDivider);

			// Casing header
			var headerGrid = new Grid
			{
				Padding = new Thickness(20d, 12d),
				RowSpacing = 0d,
				ColumnDefinitions =
				{
					new ColumnDefinition(GridLength.Star),
					new ColumnDefinition(GridLength.Auto)
				},
				RowDefinitions =
				{
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Auto)
				},
				Style = (Style)FindStaticResource("HeaderGridStyle")
			};
			Grid.SetRow(headerGrid, 2);

			var tireStack = new HorizontalStackLayout { HorizontalOptions = LayoutOptions.Start };
			Grid.SetColumn(tireStack, 0);
			Grid.SetRow(tireStack, 0);
			Grid.SetColumnSpan(tireStack, 2);

			var tireSizeLabel = new Label
			{
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Center,
				Style = (Style)FindStaticResource("ListItemTitleLabelStyle"),
				LineBreakMode = LineBreakMode.TailTruncation
			};
			tireSizeLabel.SetBinding(Label.TextProperty, new Binding("TireSize"));
			tireStack.Children.Add(tireSizeLabel);

			var tirePatternLabel = new Label
			{
				Margin = new Thickness(8d, 0d, 0d, 0d),
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Start,
				Style = (Style)FindStaticResource("ListItemTitleLabelStyle"),
				LineBreakMode = LineBreakMode.TailTruncation
			};
			tirePatternLabel.SetBinding(Label.TextProperty, new Binding("TirePattern"));
			tireStack.Children.Add(tirePatternLabel);

			var gradeLabel = new Label
			{
				Margin = new Thickness(8d, 0d, 0d, 0d),
				VerticalOptions = LayoutOptions.Center,
				HorizontalOptions = LayoutOptions.Start,
				Style = (Style)FindStaticResource("ListItemTitleLabelStyle")
			};
			gradeLabel.SetBinding(Label.TextProperty, new Binding("GradeFormatted"));
			tireStack.Children.Add(gradeLabel);

			headerGrid.Children.Add(tireStack);

			var itemCodeLabel = new Label
			{
				HorizontalOptions = LayoutOptions.EndAndExpand,
				Style = (Style)FindStaticResource("ListItemTitleLabelStyle"),
				LineBreakMode = LineBreakMode.TailTruncation
			};
			Grid.SetRow(itemCodeLabel, 0);
			Grid.SetColumn(itemCodeLabel, 1);
			itemCodeLabel.SetBinding(Label.TextProperty, new Binding("ItemCode"));
			headerGrid.Children.Add(itemCodeLabel);

			// Quantities
			var quantitiesGrid = new Grid
			{
				ColumnDefinitions =
				{
					new ColumnDefinition(GridLength.Star),
					new ColumnDefinition(GridLength.Star),
					new ColumnDefinition(GridLength.Auto),
					new ColumnDefinition(GridLength.Star),
					new ColumnDefinition(GridLength.Auto),
					new ColumnDefinition(GridLength.Star)
				},
				RowDefinitions =
				{
					new RowDefinition(GridLength.Auto),
					new RowDefinition(GridLength.Auto)
				}
			};
			Grid.SetColumn(quantitiesGrid, 0);
			Grid.SetColumnSpan(quantitiesGrid, 2);
			Grid.SetRow(quantitiesGrid, 2);

			var scannedCaptionLabel = new Label
			{
				HorizontalOptions = LayoutOptions.End,
				Style = (Style)FindStaticResource("ListItemLabelStyle"),
				LineBreakMode = LineBreakMode.TailTruncation
			};
			Grid.SetColumn(scannedCaptionLabel, 1);
			Grid.SetRow(scannedCaptionLabel, 0);
			scannedCaptionLabel.SetBinding(Label.TextProperty, new Binding("ScannedLabel", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(CasingInventoryDetailViewModel))));
			quantitiesGrid.Children.Add(scannedCaptionLabel);

			var scannedQuantityLabel = new Label
			{
				HorizontalOptions = LayoutOptions.End,
				Style = (Style)FindStaticResource("ListItemStrongLabelStyle"),
				LineBreakMode = LineBreakMode.TailTruncation
			};
			Grid.SetColumn(scannedQuantityLabel, 1);
			Grid.SetRow(scannedQuantityLabel, 1);
			scannedQuantityLabel.SetBinding(Label.TextProperty, new Binding("ScannedQuantity"));
			quantitiesGrid.Children.Add(scannedQuantityLabel);

			var scannedSeparator = new BoxView
			{
				Margin = new Thickness(20d, 0d),
				WidthRequest = 1d,
				VerticalOptions = LayoutOptions.Fill
			};
			Grid.SetRow(scannedSeparator, 0);
			Grid.SetColumn(scannedSeparator, 2);
			Grid.SetRowSpan(scannedSeparator, 2);
			scannedSeparator.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)FindStaticResource("Black"), (Color)FindStaticResource("White"));
			quantitiesGrid.Children.Add(scannedSeparator);

			var totalCaptionLabel = new Label
			{
				HorizontalOptions = LayoutOptions.End,
				Style = (Style)FindStaticResource("ListItemLabelStyle"),
				LineBreakMode = LineBreakMode.TailTruncation
			};
			Grid.SetColumn(totalCaptionLabel, 3);
			Grid.SetRow(totalCaptionLabel, 0);
			totalCaptionLabel.SetBinding(Label.TextProperty, new Binding("TotalLabel", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(CasingInventoryDetailViewModel))));
			quantitiesGrid.Children.Add(totalCaptionLabel);

			var onHandQuantityLabel = new Label
			{
				HorizontalOptions = LayoutOptions.End,
				Style = (Style)FindStaticResource("ListItemStrongLabelStyle"),
				LineBreakMode = LineBreakMode.TailTruncation
			};
			Grid.SetColumn(onHandQuantityLabel, 3);
			Grid.SetRow(onHandQuantityLabel, 1);
			onHandQuantityLabel.SetBinding(Label.TextProperty, new Binding("OnHandQuantity"));
			quantitiesGrid.Children.Add(onHandQuantityLabel);

			var totalSeparator = new BoxView
			{
				Margin = new Thickness(20d, 0d),
				WidthRequest = 1d,
				VerticalOptions = LayoutOptions.Fill
			};
			Grid.SetRow(totalSeparator, 0);
			Grid.SetColumn(totalSeparator, 4);
			Grid.SetRowSpan(totalSeparator, 2);
			totalSeparator.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)FindStaticResource("Black"), (Color)FindStaticResource("White"));
			quantitiesGrid.Children.Add(totalSeparator);

			var varianceCaptionLabel = new Label
			{
				HorizontalOptions = LayoutOptions.End,
				Style = (Style)FindStaticResource("ListItemLabelStyle"),
				LineBreakMode = LineBreakMode.TailTruncation
			};
			Grid.SetColumn(varianceCaptionLabel, 5);
			Grid.SetRow(varianceCaptionLabel, 0);
			varianceCaptionLabel.SetBinding(Label.TextProperty, new Binding("VarianceLabel", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(CasingInventoryDetailViewModel))));
			quantitiesGrid.Children.Add(varianceCaptionLabel);

			var quantityVarianceLabel = new Label
			{
				HorizontalOptions = LayoutOptions.End,
				Style = (Style)FindStaticResource("ListItemStrongLabelStyle"),
				LineBreakMode = LineBreakMode.TailTruncation
			};
			Grid.SetColumn(quantityVarianceLabel, 5);
			Grid.SetRow(quantityVarianceLabel, 1);
			quantityVarianceLabel.SetBinding(Label.TextProperty, new Binding("QuantityVariance"));
			quantityVarianceLabel.SetBinding(Label.TextColorProperty, new Binding("VarianceAsDecimal", converter: (IValueConverter)FindStaticResource("VarianceToColorConverter")));
			quantitiesGrid.Children.Add(quantityVarianceLabel);

			headerGrid.Children.Add(quantitiesGrid);
			contentGrid.Children.Add(headerGrid);

			var headerDivider = new BoxView
			{
				HeightRequest = 3d,
				HorizontalOptions = LayoutOptions.Fill
			};
			Grid.SetRow(headerDivider, 3);
			headerDivider.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)FindStaticResource("Gray2"), (Color)FindStaticResource("LightBlue"));
			contentGrid.Children.Add(headerDivider);

			// Scanned filter
			var scannedFilterControl = new SegmentedControl
			{
				Margin = new Thickness(20d),
				HeightRequest = 45d,
				Style = (Style)FindStaticResource("SegmentedControlTypeSelectorStyle"),
				IsVisible = true
			};
			Grid.SetRow(scannedFilterControl, 4);
			scannedFilterControl.SetBinding(SegmentedControl.ItemsSourceProperty, new Binding("ScannedFilterOptions"));
			scannedFilterControl.SetBinding(SegmentedControl.SelectedItemProperty, new Binding("SelectedScannedFilterOption", BindingMode.TwoWay));
			scannedFilterControl.SetBinding(SegmentedControl.ItemSelectedCommandProperty, new Binding("FilterCommand"));
			contentGrid.Children.Add(scannedFilterControl);

			// Detail entries
			var detailListView = new AlternatingColorListView
			{
				ItemTemplate = (DataTemplate)FindStaticResource("CasingInventoryDetailListItemTemplate")
			};
			Grid.SetRow(detailListView, 5);
			detailListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, new Binding("DetailItems"));
			contentGrid.Children.Add(detailListView);

			Content = contentGrid;
		}

		private object FindStaticResource(string key)
		{
			// Page resources take precedence over application resources; a key in neither throws
			// instead of returning null.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			throw new KeyNotFoundException($"StaticResource not found for key {key}");
		}
	}
}
