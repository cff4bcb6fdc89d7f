/*
 * Builds, in code, the list cell that shows one item on the move-casings duplicate barcode page.
 * CreateDuplicateBarcodeCell lays out an eight-row, three-column grid of labels bound to the item
 * view model. It stacks that grid above a one-unit themed separator and wraps both in an
 * AlternatingColorViewCell. CreateDetailLabel and AddToGrid hold the repeated label setup and grid
 * placement. FindResource looks up styles, colors and converters in the page's resources first and
 * then in the application's.
 */
namespace Retread.Mobile.Views.MoveCasings;

using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

using Mvvm.ViewModels.MoveCasings;

using Retread.Mobile.Controls;
using Retread.Mobile.Resources.Fonts;

[XamlFilePath("Views/MoveCasings/MoveCasingsDuplicateBarcodeListView.xaml")]
public partial class MoveCasingsDuplicateBarcodeListView : BaseContentPage
{
    /// <summary>
    /// Each call returns a new cell. Plain property-path bindings resolve against the cell's
    /// BindingContext, the item view model; only the original-barcode caption reaches up to the
    /// page-level view model.
    /// </summary>
    private AlternatingColorViewCell CreateDuplicateBarcodeCell()
    {
        // Columns 0 and 2 size to content and column 1 takes the remaining width. Row 0 holds the
        // header, row 1 the original barcode and sequence number, rows 2 to 6 the details, and row
        // 7 the duplicate summary. Because every row is Auto, a row whose label is hidden
        // collapses to no height.
        var grid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.StartAndExpand,
            Padding = new Thickness(0, 1, 1, 0),
            RowSpacing = 0,
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Auto),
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
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
            },
        };
        // The row background follows each item's own BackgroundColor value.
        grid.SetBinding(VisualElement.BackgroundColorProperty, nameof(MoveCasingsDuplicateBarcodeListItemViewModel.BackgroundColor));

        // The reconciled and unreconciled icons share cell (0,0) across two columns. One binds
        // IsVisible to IsReconciled directly and the other through InvertedBoolConverter, so the
        // two states swap icons in place.
        var reconciledIcon = new Label
        {
            Text = FontAwesomeIcons.CHECK_CIRCLE,
            WidthRequest = 24,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Start,
            Style = (Style)FindResource("IconLabelStyle"),
            TextColor = (Color)FindResource("Green"),
            Margin = new Thickness(6, 0, 0, 0),
        };
        reconciledIcon.SetBinding(VisualElement.IsVisibleProperty, nameof(MoveCasingsDuplicateBarcodeListItemViewModel.IsReconciled));
        AddToGrid(grid, reconciledIcon, 0, 0, 2);

        var unreconciledIcon = new Label
        {
            Text = FontAwesomeIcons.EXCLAMATION_CIRCLE,
            WidthRequest = 24,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Start,
            HorizontalTextAlignment = TextAlignment.Center,
            Style = (Style)FindResource("IconLabelStyle"),
            TextColor = (Color)FindResource("Red"),
            Margin = new Thickness(6, 0, 0, 0),
        };
        unreconciledIcon.SetBinding(
            VisualElement.IsVisibleProperty,
            new Binding(
                nameof(MoveCasingsDuplicateBarcodeListItemViewModel.IsReconciled),
                converter: (IValueConverter)FindResource("InvertedBoolConverter")));
        AddToGrid(grid, unreconciledIcon, 0, 0, 2);

        // The 40-unit left margin clears the icons that occupy the same cell: 6 of icon margin
        // plus 24 of icon width is 30, which leaves a 10-unit gap before the barcode text.
        var newBarcodeLabel = new Label
        {
            Margin = new Thickness(40, 0, 0, 0),
            HorizontalOptions = LayoutOptions.StartAndExpand,
            VerticalOptions = LayoutOptions.Center,
            Style = (Style)FindResource("ListItemTitleLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation,
        };
        newBarcodeLabel.SetBinding(Label.TextProperty, nameof(MoveCasingsDuplicateBarcodeListItemViewModel.NewBarcode));
        AddToGrid(grid, newBarcodeLabel, 0, 0, 2);

        var originalBarcodeCaption = new Label
        {
            Style = (Style)FindResource("ListItemStrongLabelStyle"),
        };
        // The caption text comes from the nearest ancestor BindingContext of type
        // MoveCasingsDuplicateBarcodeListViewModel rather than from the item, so every row shows
        // the same caption.
        originalBarcodeCaption.SetBinding(
            Label.TextProperty,
            new Binding(
                nameof(MoveCasingsDuplicateBarcodeListViewModel.OriginalBarcodeText),
                source: new RelativeBindingSource(
                    RelativeBindingSourceMode.FindAncestorBindingContext,
                    typeof(MoveCasingsDuplicateBarcodeListViewModel))));

        var oldBarcodeLabel = new Label
        {
            Style = (Style)FindResource("ListItemStrongLabelStyle"),
        };
        oldBarcodeLabel.SetBinding(Label.TextProperty, nameof(MoveCasingsDuplicateBarcodeListItemViewModel.OldBarcode));

        var oldBarcodeLayout = new HorizontalStackLayout
        {
            Spacing = 8,
            Margin = new Thickness(10, 5, 5, 5),
        };
        oldBarcodeLayout.Children.Add(originalBarcodeCaption);
        oldBarcodeLayout.Children.Add(oldBarcodeLabel);
        // This layout spans only column 0, which keeps column 2 free for the sequence number on
        // the same row.
        AddToGrid(grid, oldBarcodeLayout, 1, 0, 1);

        var sequenceNumberLabel = new Label
        {
            HorizontalOptions = LayoutOptions.End,
            Style = (Style)FindResource("ListItemStrongLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(0, 5, 10, 5),
        };
        // The "{0:000}" format pads to at least three digits: 7 shows as "007", 42 as "042", and
        // 1234 stays "1234".
        sequenceNumberLabel.SetBinding(
            Label.TextProperty,
            new Binding(nameof(MoveCasingsDuplicateBarcodeListItemViewModel.SequenceNumber), stringFormat: "{0:000}"));
        AddToGrid(grid, sequenceNumberLabel, 1, 2, 1);

        // TireSize, TireBrand, RetreadSummary and FinishedGoodsCode span columns 0 and 1 on rows 2
        // to 5. DotAge on row 6 uses only column 0 and a different style.
        AddToGrid(grid, CreateDetailLabel(nameof(MoveCasingsDuplicateBarcodeListItemViewModel.TireSize), "ListItemStrongLabelStyle"), 2, 0, 2);
        AddToGrid(grid, CreateDetailLabel(nameof(MoveCasingsDuplicateBarcodeListItemViewModel.TireBrand), "ListItemStrongLabelStyle"), 3, 0, 2);
        AddToGrid(grid, CreateDetailLabel(nameof(MoveCasingsDuplicateBarcodeListItemViewModel.RetreadSummary), "ListItemStrongLabelStyle"), 4, 0, 2);
        AddToGrid(grid, CreateDetailLabel(nameof(MoveCasingsDuplicateBarcodeListItemViewModel.FinishedGoodsCode), "ListItemStrongLabelStyle"), 5, 0, 2);
        AddToGrid(grid, CreateDetailLabel(nameof(MoveCasingsDuplicateBarcodeListItemViewModel.DotAge), "ListItemStrongInfoLabelStyle"), 6, 0, 1);

        var duplicateSummaryLabel = new Label
        {
            Margin = new Thickness(10, 0, 0, 0),
            Style = (Style)FindResource("FormFieldStrongErrorLabelStyle"),
            LineBreakMode = LineBreakMode.WordWrap,
        };
        duplicateSummaryLabel.SetBinding(Label.TextProperty, nameof(MoveCasingsDuplicateBarcodeListItemViewModel.DuplicateSummary));
        // Visibility uses the same path as the text, through IsStringNotNullOrWhiteSpaceConverter.
        // The summary spans all three columns and word-wraps instead of truncating.
        duplicateSummaryLabel.SetBinding(
            VisualElement.IsVisibleProperty,
            new Binding(
                nameof(MoveCasingsDuplicateBarcodeListItemViewModel.DuplicateSummary),
                converter: (IValueConverter)FindResource("IsStringNotNullOrWhiteSpaceConverter")));
        AddToGrid(grid, duplicateSummaryLabel, 7, 0, 3);

        var separator = new BoxView
        {
            HeightRequest = 1,
            HorizontalOptions = LayoutOptions.Fill,
        };
        // The first color applies in the light app theme and the second in the dark theme.
        separator.SetAppThemeColor(
            VisualElement.BackgroundColorProperty,
            (Color)FindResource("Gray2"),
            (Color)FindResource("LightBlue"));

        var layout = new VerticalStackLayout();
        layout.Children.Add(grid);
        layout.Children.Add(separator);

        return new AlternatingColorViewCell
        {
            View = layout,
        };
    }

    /// <summary>
    /// Text and IsVisible bind to the same path, with IsVisible going through
    /// IsStringNotNullOrWhiteSpaceConverter, so the label's Auto row tracks whether the value has
    /// text.
    /// </summary>
    private Label CreateDetailLabel(string path, string styleKey)
    {
        var label = new Label
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Style = (Style)FindResource(styleKey),
            LineBreakMode = LineBreakMode.TailTruncation,
            Margin = new Thickness(10, 5, 5, 5),
        };
        label.SetBinding(Label.TextProperty, path);
        label.SetBinding(
            VisualElement.IsVisibleProperty,
            new Binding(path, converter: (IValueConverter)FindResource("IsStringNotNullOrWhiteSpaceConverter")));
        return label;
    }

    /// <summary>
    /// The column span is set only when it is greater than 1. A span of 1 or less leaves the grid
    /// default of one column.
    /// </summary>
    private static void AddToGrid(Grid grid, View view, int row, int column, int columnSpan)
    {
        Grid.SetRow(view, row);
        Grid.SetColumn(view, column);
        if (columnSpan > 1)
        {
            Grid.SetColumnSpan(view, columnSpan);
        }

        grid.Children.Add(view);
    }

    /// <summary>
    /// Returns the page-level entry when the page has the key, otherwise the application-level one.
    /// It returns null when neither has the key or when Application.Current is null. Callers cast
    /// the result without a check.
    /// </summary>
    private object FindResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        return Application.Current != null && Application.Current.Resources.TryGetValue(key, out value) ? value : null;
    }
}
