/*
 * Builds, in code, the row layout for the casing list. Each row is a grid whose labels, icons and
 * indicator bind by property name to a CasingListItemViewModel. The grid is stacked above a
 * one-unit separator and wrapped in an AlternatingColorViewCell. The options button sends its
 * click to a command on the page-level element named "view", passing the row's item. Styles and
 * colors come from FindStaticResource, which checks this element and its ancestors before the
 * application resources.
 */
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.Collection;

public partial class CopyCasingView : BaseContentPage
{
	/// <summary>
	/// Returns the cell as object, and every binding uses a property name relative to the row's
	/// BindingContext, so each row shows whichever item the list gives it.
	/// </summary>
	private object LoadCasingItemTemplate()
	{
		// There are six columns: rejected indicator, scanned icon, a star column where the barcode
		// takes the leftover width, item code, row number and options button. Rows 0 and 4 are
		// fixed 10-unit spacers around three content rows.
		var grid = new Grid
		{
			Padding = new Thickness(0, 0, 0, 0),
			RowSpacing = 0,
			HorizontalOptions = LayoutOptions.Fill,
			ColumnDefinitions = new ColumnDefinitionCollection(
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Auto)),
			RowDefinitions = new RowDefinitionCollection(
				new RowDefinition(new GridLength(10)),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
				new RowDefinition(new GridLength(10)))
		};
		grid.SetBinding(VisualElement.BackgroundColorProperty, nameof(CasingListItemViewModel.BackgroundColor));

		var rejectedIndicator = new RejectedIndicator
		{
			Margin = new Thickness(0, 10, 10, 10),
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.CenterAndExpand
		};
		// Row 0 with a span of 5 covers the grid's full height, spacers included. With no column
		// set, the indicator stays in column 0.
		Grid.SetRow(rejectedIndicator, 0);
		Grid.SetRowSpan(rejectedIndicator, 5);
		rejectedIndicator.SetBinding(RejectedIndicator.IsRejectedProperty, nameof(CasingListItemViewModel.IsRejected));
		grid.Children.Add(rejectedIndicator);

		var scannedLabel = new Label
		{
			Text = FontAwesomeIcons.CHECK_CIRCLE,
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.Center,
			Style = (Style)FindStaticResource("IconLabelStyle"),
			TextColor = (Color)FindStaticResource("Green"),
			Margin = new Thickness(0, 0, 5, 0)
		};
		Grid.SetRow(scannedLabel, 1);
		Grid.SetColumn(scannedLabel, 1);
		// The check icon shows only while Scanned is true. Column 1 is Auto, so it may collapse
		// when the icon is hidden.
		scannedLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(CasingListItemViewModel.Scanned));
		grid.Children.Add(scannedLabel);

		var barcodeLabel = new Label
		{
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.Center,
			Style = (Style)FindStaticResource("ListItemTitleLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		barcodeLabel.SetBinding(Label.TextProperty, nameof(CasingListItemViewModel.Barcode));
		Grid.SetColumn(barcodeLabel, 2);
		Grid.SetRow(barcodeLabel, 1);
		grid.Children.Add(barcodeLabel);

		var itemCodeLabel = new Label
		{
			Margin = new Thickness(0, 0, 20, 0),
			HorizontalOptions = LayoutOptions.StartAndExpand,
			Style = (Style)FindStaticResource("ListItemTitleLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		itemCodeLabel.SetBinding(Label.TextProperty, nameof(CasingListItemViewModel.ItemCode));
		Grid.SetColumn(itemCodeLabel, 3);
		Grid.SetRow(itemCodeLabel, 1);
		grid.Children.Add(itemCodeLabel);

		var rowNumberLabel = new Label
		{
			Margin = new Thickness(0, 0, 20, 0),
			HorizontalOptions = LayoutOptions.StartAndExpand,
			Style = (Style)FindStaticResource("ListItemLabelStyle"),
			LineBreakMode = LineBreakMode.WordWrap
		};
		Grid.SetColumn(rowNumberLabel, 4);
		Grid.SetRow(rowNumberLabel, 1);
		rowNumberLabel.SetBinding(Label.TextProperty, nameof(CasingListItemViewModel.RowNumber));
		grid.Children.Add(rowNumberLabel);

		var tireStack = new HorizontalStackLayout
		{
			HorizontalOptions = LayoutOptions.StartAndExpand,
			Spacing = 10
		};
		Grid.SetRow(tireStack, 2);
		Grid.SetColumn(tireStack, 1);
		// Spanning columns 1–2 lines the size and brand up under the icon and barcode, not under
		// the indicator.
		Grid.SetColumnSpan(tireStack, 2);

		var tireSizeLabel = new Label
		{
			HorizontalOptions = LayoutOptions.StartAndExpand,
			Style = (Style)FindStaticResource("ListItemStrongLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		tireSizeLabel.SetBinding(Label.TextProperty, nameof(CasingListItemViewModel.TireSize));
		tireStack.Children.Add(tireSizeLabel);

		var tireBrandLabel = new Label
		{
			HorizontalOptions = LayoutOptions.StartAndExpand,
			Style = (Style)FindStaticResource("ListItemStrongLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		tireBrandLabel.SetBinding(Label.TextProperty, nameof(CasingListItemViewModel.TireBrand));
		tireStack.Children.Add(tireBrandLabel);
		grid.Children.Add(tireStack);

		var patternStack = new HorizontalStackLayout
		{
			HorizontalOptions = LayoutOptions.StartAndExpand,
			Spacing = 10
		};
		Grid.SetRow(patternStack, 3);
		Grid.SetColumn(patternStack, 1);
		Grid.SetColumnSpan(patternStack, 2);

		var requestedPatternLabel = new Label
		{
			Style = (Style)FindStaticResource("ListItemStrongInfoLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		requestedPatternLabel.SetBinding(Label.TextProperty, nameof(CasingListItemViewModel.RequestedPattern));
		patternStack.Children.Add(requestedPatternLabel);

		var tireSeriesLabel = new Label
		{
			Style = (Style)FindStaticResource("ListItemStrongInfoLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation
		};
		tireSeriesLabel.SetBinding(Label.TextProperty, nameof(CasingListItemViewModel.TireSeries));
		patternStack.Children.Add(tireSeriesLabel);
		grid.Children.Add(patternStack);

		var optionsButton = new Button
		{
			Margin = new Thickness(0, 0, 15, 0),
			Padding = new Thickness(3),
			HorizontalOptions = LayoutOptions.Fill,
			VerticalOptions = LayoutOptions.Fill,
			Style = (Style)FindStaticResource("ListItemEllipsisButtonStyle"),
			Text = FontAwesomeIcons.VERTICAL_ELLIPSIS
		};
		Grid.SetColumn(optionsButton, 5);
		// Rows 1–3 cover the three content rows but leave out the spacers.
		Grid.SetRowSpan(optionsButton, 3);
		Grid.SetRow(optionsButton, 1);

		var optionsBehavior = new EventToCommandBehavior
		{
			EventName = "Clicked"
		};
		// The row's BindingContext is the list item, so the command is bound through the
		// BindingContext of the element named "view" instead.
		optionsBehavior.SetBinding(
			EventToCommandBehavior.CommandProperty,
			new Binding("BindingContext.ShowCasingOptionsCommand", source: FindByName("view")));
		// The "." path passes the row's item itself as the command parameter, so the command knows
		// which casing was tapped.
		optionsBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, ".");
		optionsButton.Behaviors.Add(optionsBehavior);
		grid.Children.Add(optionsButton);

		var layout = new VerticalStackLayout
		{
			HorizontalOptions = LayoutOptions.Fill
		};
		layout.Children.Add(grid);

		var separator = new BoxView
		{
			HeightRequest = 1,
			HorizontalOptions = LayoutOptions.Fill
		};
		// The first color is used in the light theme and the second in the dark theme.
		separator.SetAppThemeColor(
			VisualElement.BackgroundColorProperty,
			(Color)FindStaticResource("Gray2"),
			(Color)FindStaticResource("LightBlue"));
		layout.Children.Add(separator);

		return new AlternatingColorViewCell
		{
			View = layout
		};
	}

	/// <summary>
	/// Returns the first match for the key, walking from this element up through its parents. Only
	/// VisualElement ancestors are searched. The caller's cast must match the resource's type.
	/// </summary>
	private object FindStaticResource(string key)
	{
		for (Element element = this; element != null; element = element.Parent)
		{
			// Each element's own dictionary (created empty on first use) is searched.
			if (element is VisualElement visual
				&& visual.Resources.TryGetValue(key, out var value))
			{
				return value;
			}
		}

		// The application's own resources are the last place searched, and the call assumes an
		// application is running.
		return Application.Current!.Resources[key];
	}
}
