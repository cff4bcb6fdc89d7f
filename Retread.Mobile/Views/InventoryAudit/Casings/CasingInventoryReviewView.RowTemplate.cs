/*
 * Builds in code the cell for each row of the casing inventory review list. Each cell is a tinted
 * stack holding a grid with an optional notice line, the tire size and grade with the item code
 * beside them, and a strip of scanned, total and variance figures split by thin dividers, followed
 * by a one-unit separator. Row values bind to the row's own binding context. Captions and the
 * notice text bind through a relative source that climbs to the ancestor page view model. Styles
 * and colors come from FindResource, which checks the page's resources before the application's.
 */
namespace Retread.Mobile.Views.InventoryAudit.Casings;

using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings;
using Retread.Mobile.Resources.Fonts;

public partial class CasingInventoryReviewView : BaseContentPage
{
	/// <summary>The review rows (the list's item template).</summary>
	private object LoadReviewListItemTemplate() => CreateReviewItemCell();

	/// <summary>
	/// Each call builds a new set of controls and bindings, so no view is shared between rows.
	/// </summary>
	private ViewCell CreateReviewItemCell()
	{
		var cell = new AlternatingColorViewCell();

		var container = new VerticalStackLayout
		{
			HorizontalOptions = LayoutOptions.Fill,
		};
		// The outer stack and the inner grid both bind the same BackgroundColor property, so they
		// paint the same row tint.
		container.SetBinding(VisualElement.BackgroundColorProperty, nameof(CasingInventoryReviewListItemViewModel.BackgroundColor));

		var itemGrid = new Grid
		{
			Padding = new Thickness(20, 12),
			RowSpacing = 0,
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
			},
		};
		itemGrid.SetBinding(VisualElement.BackgroundColorProperty, nameof(CasingInventoryReviewListItemViewModel.BackgroundColor));

		// Recently updated notice
		var recentlyUpdatedLabel = new Label
		{
			Style = this.FindResource<Style>("ListItemLabelStyle"),
		};
		Grid.SetRow(recentlyUpdatedLabel, 0);
		Grid.SetColumn(recentlyUpdatedLabel, 0);
		Grid.SetColumnSpan(recentlyUpdatedLabel, 3);
		// The notice is shown only while the row's NeedsReview is true.
		recentlyUpdatedLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(CasingInventoryReviewListItemViewModel.NeedsReview));

		var recentlyUpdatedText = new FormattedString();
		var iconSpan = new Span
		{
			Text = FontAwesomeIcons.CIRCLE_INFO,
			FontFamily = "FontAwesomeSolid",
		};
		// SetAppThemeColor uses the first color under the light theme and the second under the
		// dark theme.
		iconSpan.SetAppThemeColor(Span.TextColorProperty, this.FindResource<Color>("Blue"), this.FindResource<Color>("LightBlue"));
		recentlyUpdatedText.Spans.Add(iconSpan);
		recentlyUpdatedText.Spans.Add(new Span { Text = " " });
		var recentlyUpdatedSpan = new Span
		{
			FontAttributes = FontAttributes.Italic,
		};
		// This binding's source is the page view model found up the tree, not the row item, so
		// every row shows the same notice text.
		recentlyUpdatedSpan.SetBinding(Span.TextProperty, new Binding("RecentlyUpdatedLabel", source: CreateReviewViewModelSource()));
		recentlyUpdatedText.Spans.Add(recentlyUpdatedSpan);
		recentlyUpdatedLabel.FormattedText = recentlyUpdatedText;
		itemGrid.Children.Add(recentlyUpdatedLabel);

		// Tire size and grade
		var sizeAndGrade = new HorizontalStackLayout
		{
			HorizontalOptions = LayoutOptions.Start,
		};
		Grid.SetColumn(sizeAndGrade, 0);
		Grid.SetRow(sizeAndGrade, 1);
		// Spanning both columns puts this stack in the same row as the item code label, which
		// takes only the right-hand Auto column.
		Grid.SetColumnSpan(sizeAndGrade, 2);

		var tireSizeLabel = new Label
		{
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.Center,
			Style = this.FindResource<Style>("ListItemTitleLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation,
		};
		tireSizeLabel.SetBinding(Label.TextProperty, nameof(CasingInventoryReviewListItemViewModel.TireSize));
		sizeAndGrade.Children.Add(tireSizeLabel);

		var gradeLabel = new Label
		{
			Margin = new Thickness(8, 0, 0, 0),
			VerticalOptions = LayoutOptions.Center,
			HorizontalOptions = LayoutOptions.Start,
			Style = this.FindResource<Style>("ListItemTitleLabelStyle"),
		};
		gradeLabel.SetBinding(Label.TextProperty, nameof(CasingInventoryReviewListItemViewModel.GradeFormatted));
		sizeAndGrade.Children.Add(gradeLabel);
		itemGrid.Children.Add(sizeAndGrade);

		// Item code
		var itemCodeLabel = new Label
		{
			Margin = new Thickness(0, 0, 20, 0),
			HorizontalOptions = LayoutOptions.EndAndExpand,
			Style = this.FindResource<Style>("ListItemTitleLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation,
		};
		// Column 1 is Auto-sized, so it is as wide as the item code text plus its 20-unit right
		// margin.
		Grid.SetRow(itemCodeLabel, 1);
		Grid.SetColumn(itemCodeLabel, 1);
		itemCodeLabel.SetBinding(Label.TextProperty, nameof(CasingInventoryReviewListItemViewModel.ItemCode));
		itemGrid.Children.Add(itemCodeLabel);

		// Quantities
		var quantityGrid = new Grid
		{
			ColumnDefinitions =
			{
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Star),
				new ColumnDefinition(GridLength.Auto),
				new ColumnDefinition(GridLength.Star),
			},
			RowDefinitions =
			{
				new RowDefinition(GridLength.Auto),
				new RowDefinition(GridLength.Auto),
			},
		};
		Grid.SetColumn(quantityGrid, 0);
		Grid.SetColumnSpan(quantityGrid, 2);
		// The quantity strip sits in row 3 and spans the full width of the row grid.
		Grid.SetRow(quantityGrid, 3);

		// Captions and values share columns 1, 3 and 5, and dividers fill the Auto columns 2 and
		// 4. Column 0 holds nothing, but as one of four equal Star columns it still takes a
		// quarter of the leftover width.
		quantityGrid.Children.Add(this.CreateCaptionLabel("ScannedLabel", 1));
		quantityGrid.Children.Add(this.CreateQuantityLabel(nameof(CasingInventoryReviewListItemViewModel.ScannedQuantity), 1));
		quantityGrid.Children.Add(this.CreateVerticalDivider(2));
		quantityGrid.Children.Add(this.CreateCaptionLabel("TotalLabel", 3));
		quantityGrid.Children.Add(this.CreateQuantityLabel(nameof(CasingInventoryReviewListItemViewModel.OnHandQuantity), 3));
		quantityGrid.Children.Add(this.CreateVerticalDivider(4));
		quantityGrid.Children.Add(this.CreateCaptionLabel("VarianceLabel", 5));

		var varianceLabel = this.CreateQuantityLabel(nameof(CasingInventoryReviewListItemViewModel.QuantityVariance), 5);
		// The text shows QuantityVariance, while its color comes from VarianceAsDecimal passed
		// through the VarianceToColorConverter resource.
		varianceLabel.SetBinding(Label.TextColorProperty, new Binding(nameof(CasingInventoryReviewListItemViewModel.VarianceAsDecimal), converter: this.FindResource<IValueConverter>("VarianceToColorConverter")));
		quantityGrid.Children.Add(varianceLabel);

		itemGrid.Children.Add(quantityGrid);
		container.Children.Add(itemGrid);

		// Row separator
		var separator = new BoxView
		{
			HeightRequest = 1,
			HorizontalOptions = LayoutOptions.Fill,
		};
		separator.SetAppThemeColor(VisualElement.BackgroundColorProperty, this.FindResource<Color>("Gray2"), this.FindResource<Color>("LightBlue"));
		container.Children.Add(separator);

		cell.View = container;
		return cell;
	}

	/// <summary>
	/// The caption path is resolved on the page view model, not on the row. Each caption therefore
	/// reads the same in every row and sits in row 0, above its value.
	/// </summary>
	private Label CreateCaptionLabel(string captionPath, int column)
	{
		var label = new Label
		{
			HorizontalOptions = LayoutOptions.End,
			Style = this.FindResource<Style>("ListItemLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation,
		};
		Grid.SetColumn(label, column);
		Grid.SetRow(label, 0);
		label.SetBinding(Label.TextProperty, new Binding(captionPath, source: CreateReviewViewModelSource()));
		return label;
	}

	/// <summary>
	/// The value path is resolved on the row item, and the label goes in row 1 under the caption in
	/// the same column.
	/// </summary>
	private Label CreateQuantityLabel(string quantityPath, int column)
	{
		var label = new Label
		{
			HorizontalOptions = LayoutOptions.End,
			Style = this.FindResource<Style>("ListItemStrongLabelStyle"),
			LineBreakMode = LineBreakMode.TailTruncation,
		};
		Grid.SetColumn(label, column);
		Grid.SetRow(label, 1);
		label.SetBinding(Label.TextProperty, quantityPath);
		return label;
	}

	/// <summary>
	/// The divider spans both rows. Its 1-unit width plus 20-unit margins on each side makes its
	/// Auto column 41 units wide.
	/// </summary>
	private BoxView CreateVerticalDivider(int column)
	{
		var divider = new BoxView
		{
			Margin = new Thickness(20, 0),
			WidthRequest = 1,
			VerticalOptions = LayoutOptions.Fill,
		};
		Grid.SetRow(divider, 0);
		Grid.SetColumn(divider, column);
		Grid.SetRowSpan(divider, 2);
		divider.SetAppThemeColor(VisualElement.BackgroundColorProperty, this.FindResource<Color>("Black"), this.FindResource<Color>("White"));
		return divider;
	}

	private static RelativeBindingSource CreateReviewViewModelSource()
	{
		// FindAncestorBindingContext walks up the visual tree to the first ancestor whose
		// BindingContext is a CasingInventoryReviewViewModel.
		return new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(CasingInventoryReviewViewModel));
	}

	private T FindResource<T>(string key)
	{
		// Page resources are checked first. If Application.Current is null, the comparison with
		// true fails and the lookup stops. A found value of the wrong type makes the cast throw,
		// and a missing key returns default(T).
		if (this.Resources.TryGetValue(key, out var value) || Application.Current?.Resources.TryGetValue(key, out value) == true)
		{
			return (T)value;
		}

		return default;
	}
}
