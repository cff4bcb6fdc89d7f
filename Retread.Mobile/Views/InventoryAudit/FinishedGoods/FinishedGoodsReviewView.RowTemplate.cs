/*
 * Builds the finished-goods review list row in code: a cell whose view stacks a padded grid of
 * item details and quantities above a 1-unit-high separator line. Item text binds to the row's own
 * binding context, while caption and banner text bind through a relative source that finds the
 * nearest ancestor whose binding context is a FinishedGoodsReviewViewModel, so those strings come
 * from the page model. Styles and colours are looked up by key in the application resources while
 * the tree is built, and a missing key gives null. Helper factories put captions in row 0 and
 * figures in row 1 of the quantities grid, with separators spanning both rows.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.InventoryAudit.FinishedGoods;

public partial class FinishedGoodsReviewView : BaseContentPage
{
  private sealed partial class ReviewListItemTemplateLoader
  {
    /// <summary>
    /// Creates every view, span and binding inside the call, so no control instance is shared
    /// between cells that come from separate calls; only resource styles and colours are reused.
    /// </summary>
    internal object LoadDataTemplate()
    {
      var cell = new AlternatingColorViewCell();

      var layout = new VerticalStackLayout
      {
        HorizontalOptions = LayoutOptions.Fill
      };
      // Both the outer stack and the inner grid bind the item's BackgroundColor, so the padded
      // grid area and its container show the same colour.
      layout.SetBinding(VisualElement.BackgroundColorProperty, "BackgroundColor");

      var content = new Grid
      {
        Padding = new Thickness(20, 12),
        RowSpacing = 0,
        ColumnDefinitions = new ColumnDefinitionCollection(
          new ColumnDefinition(GridLength.Star),
          new ColumnDefinition(GridLength.Auto)),
        RowDefinitions = new RowDefinitionCollection(
          new RowDefinition(GridLength.Auto),
          new RowDefinition(GridLength.Auto),
          new RowDefinition(GridLength.Auto),
          new RowDefinition(GridLength.Auto),
          new RowDefinition(GridLength.Auto))
      };
      content.SetBinding(VisualElement.BackgroundColorProperty, "BackgroundColor");

      var infoIcon = new Span
      {
        Text = FontAwesomeIcons.CIRCLE_INFO,
        FontFamily = "FontAwesomeSolid"
      };
      // The first colour applies in the light theme and the second in the dark theme.
      infoIcon.SetAppThemeColor(Span.TextColorProperty, FindColor("Blue"), FindColor("LightBlue"));

      var recentlyUpdatedText = new Span
      {
        FontAttributes = FontAttributes.Italic
      };
      // Bound to the page view model rather than the row, so every row shows the same banner text.
      recentlyUpdatedText.SetBinding(Span.TextProperty, new Binding("RecentlyUpdatedLabel", source: PageViewModelSource()));

      // The banner is built from three spans in order: the icon glyph, one space, then the bound
      // italic text.
      var recentlyUpdatedFormatted = new FormattedString();
      recentlyUpdatedFormatted.Spans.Add(infoIcon);
      recentlyUpdatedFormatted.Spans.Add(new Span { Text = " " });
      recentlyUpdatedFormatted.Spans.Add(recentlyUpdatedText);

      var recentlyUpdatedLabel = new Label
      {
        Style = FindStyle("ListItemLabelStyle"),
        FormattedText = recentlyUpdatedFormatted
      };
      Grid.SetRow(recentlyUpdatedLabel, 0);
      Grid.SetColumn(recentlyUpdatedLabel, 0);
      Grid.SetColumnSpan(recentlyUpdatedLabel, 3);
      // Row 0 is shown only when the item's NeedsReview is true; when it is hidden, its Auto row
      // takes no height.
      recentlyUpdatedLabel.SetBinding(VisualElement.IsVisibleProperty, "NeedsReview");
      content.Children.Add(recentlyUpdatedLabel);

      var partCodeLabel = new Label
      {
        HorizontalOptions = LayoutOptions.Start,
        VerticalOptions = LayoutOptions.Center,
        Style = FindStyle("ListItemTitleLabelStyle"),
        LineBreakMode = LineBreakMode.TailTruncation
      };
      Grid.SetColumn(partCodeLabel, 0);
      Grid.SetRow(partCodeLabel, 1);
      partCodeLabel.SetBinding(Label.TextProperty, "FinishedGoodItemTwoOrThreePartCode");
      content.Children.Add(partCodeLabel);

      // Sits in the Auto column, so its width comes from its text, and the 20-unit right margin
      // keeps it off the padded edge.
      var itemCodeLabel = new Label
      {
        Margin = new Thickness(0, 0, 20, 0),
        HorizontalOptions = LayoutOptions.EndAndExpand,
        Style = FindStyle("ListItemTitleLabelStyle"),
        LineBreakMode = LineBreakMode.TailTruncation
      };
      itemCodeLabel.SetBinding(Label.TextProperty, "ItemCode");
      Grid.SetColumn(itemCodeLabel, 1);
      Grid.SetRow(itemCodeLabel, 1);
      content.Children.Add(itemCodeLabel);

      // Size, pattern and grade run left to right in row 2 across both columns, with 8-unit left
      // margins on the later two labels spacing them apart.
      var details = new HorizontalStackLayout
      {
        HorizontalOptions = LayoutOptions.Start
      };
      Grid.SetColumn(details, 0);
      Grid.SetRow(details, 2);
      Grid.SetColumnSpan(details, 2);

      var tireSizeLabel = new Label
      {
        HorizontalOptions = LayoutOptions.Start,
        VerticalOptions = LayoutOptions.Center,
        Style = FindStyle("ListItemStrongLabelStyle"),
        LineBreakMode = LineBreakMode.TailTruncation
      };
      tireSizeLabel.SetBinding(Label.TextProperty, "TireSize");
      details.Children.Add(tireSizeLabel);

      var tirePatternLabel = new Label
      {
        Margin = new Thickness(8, 0, 0, 0),
        VerticalOptions = LayoutOptions.Center,
        HorizontalOptions = LayoutOptions.Start,
        Style = FindStyle("ListItemStrongLabelStyle"),
        LineBreakMode = LineBreakMode.TailTruncation
      };
      tirePatternLabel.SetBinding(Label.TextProperty, "RetreadTirePattern");
      details.Children.Add(tirePatternLabel);

      var gradeLabel = new Label
      {
        Margin = new Thickness(8, 0, 0, 0),
        VerticalOptions = LayoutOptions.Center,
        HorizontalOptions = LayoutOptions.Start,
        Style = FindStyle("ListItemStrongLabelStyle")
      };
      gradeLabel.SetBinding(Label.TextProperty, "GradeFormatted");
      details.Children.Add(gradeLabel);

      content.Children.Add(details);

      // The three figures sit in star columns 1, 3 and 5, with separators in Auto columns 2 and 4;
      // column 0 holds no child, so its star share becomes empty space to their left.
      var quantities = new Grid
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
      Grid.SetColumn(quantities, 0);
      Grid.SetColumnSpan(quantities, 2);
      Grid.SetRow(quantities, 4);

      var scannedCaption = CreateCaptionLabel("ScannedLabel", 1);
      quantities.Children.Add(scannedCaption);

      var scannedQuantityLabel = CreateQuantityLabel("ScannedQuantity", 1);
      quantities.Children.Add(scannedQuantityLabel);

      quantities.Children.Add(CreateColumnSeparator(2));

      var totalCaption = CreateCaptionLabel("TotalLabel", 3);
      quantities.Children.Add(totalCaption);

      var onHandQuantityLabel = CreateQuantityLabel("OnHandQuantity", 3);
      quantities.Children.Add(onHandQuantityLabel);

      quantities.Children.Add(CreateColumnSeparator(4));

      var varianceCaption = CreateCaptionLabel("VarianceLabel", 5);
      quantities.Children.Add(varianceCaption);

      var varianceQuantityLabel = CreateQuantityLabel("QuantityVariance", 5);
      // Text colour comes from VarianceAsDecimal through the VarianceToColorConverter resource; if
      // that resource is missing or is not an IValueConverter, the `as` cast gives null and the
      // binding runs with no converter.
      varianceQuantityLabel.SetBinding(Label.TextColorProperty, new Binding("VarianceAsDecimal", converter: FindStaticResource("VarianceToColorConverter") as IValueConverter));
      quantities.Children.Add(varianceQuantityLabel);

      content.Children.Add(quantities);
      layout.Children.Add(content);

      var rowSeparator = new BoxView
      {
        HeightRequest = 1,
        HorizontalOptions = LayoutOptions.Fill
      };
      // Row divider colours: Gray2 in the light theme, LightBlue in the dark theme.
      rowSeparator.SetAppThemeColor(VisualElement.BackgroundColorProperty, FindColor("Gray2"), FindColor("LightBlue"));
      layout.Children.Add(rowSeparator);

      cell.View = layout;
      return cell;
    }

    /// <summary>
    /// Captions read their text from the page view model at the given path and sit end-aligned in
    /// row 0, above the figure in the same column.
    /// </summary>
    private static Label CreateCaptionLabel(string path, int column)
    {
      var label = new Label
      {
        HorizontalOptions = LayoutOptions.End,
        Style = FindStyle("ListItemLabelStyle"),
        LineBreakMode = LineBreakMode.TailTruncation
      };
      Grid.SetColumn(label, column);
      Grid.SetRow(label, 0);
      label.SetBinding(Label.TextProperty, new Binding(path, source: PageViewModelSource()));
      return label;
    }

    /// <summary>
    /// Figures bind the path on the row item itself and sit end-aligned in row 1, below their
    /// caption.
    /// </summary>
    private static Label CreateQuantityLabel(string path, int column)
    {
      var label = new Label
      {
        HorizontalOptions = LayoutOptions.End,
        Style = FindStyle("ListItemStrongLabelStyle"),
        LineBreakMode = LineBreakMode.TailTruncation
      };
      Grid.SetColumn(label, column);
      Grid.SetRow(label, 1);
      label.SetBinding(Label.TextProperty, path);
      return label;
    }

    /// <summary>
    /// The 1-unit line with 20-unit side margins spans rows 0 and 1, so it divides both the caption
    /// and the figure of neighbouring columns.
    /// </summary>
    private static BoxView CreateColumnSeparator(int column)
    {
      var separator = new BoxView
      {
        Margin = new Thickness(20, 0),
        WidthRequest = 1,
        VerticalOptions = LayoutOptions.Fill
      };
      Grid.SetRow(separator, 0);
      Grid.SetColumn(separator, column);
      Grid.SetRowSpan(separator, 2);
      separator.SetAppThemeColor(VisualElement.BackgroundColorProperty, FindColor("Black"), FindColor("White"));
      return separator;
    }

    /// <summary>
    /// A new source is returned on each call; FindAncestorBindingContext walks up the element tree
    /// to the first ancestor whose BindingContext is of the given type.
    /// </summary>
    private static RelativeBindingSource PageViewModelSource()
    {
      return new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(FinishedGoodsReviewViewModel));
    }

    /// <summary>
    /// Returns null when the key is missing or the stored value is not a Style.
    /// </summary>
    private static Style FindStyle(string key)
    {
      return FindStaticResource(key) as Style;
    }

    private static Color FindColor(string key)
    {
      return FindStaticResource(key) as Color;
    }

    /// <summary>
    /// Returns null when no Application instance exists yet or the key is not in its resources;
    /// callers cast the result with `as`, so a missing resource leaves the property unset instead
    /// of throwing.
    /// </summary>
    private static object FindStaticResource(string key)
    {
      if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
        return value;
      return null;
    }
  }
}
