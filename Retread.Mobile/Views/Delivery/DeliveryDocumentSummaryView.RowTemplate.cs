/*
 * Builds, in code, each row of a delivery document's casing list. The row is a grid bound to one
 * casing item view model, stacked above a separator and wrapped in an AlternatingColorViewCell.
 * The constructor binds the page's scan command to the view model's BarcodeScannedCommand, so
 * scans reach whatever view model is the page's binding context. CreateCasingItemTemplate hands
 * CreateCasingItemCell to a DataTemplate, so a fresh cell is built per row. Every style, color and
 * converter is found by key through FindResource, page resources first, then application
 * resources.
 */
using System.Diagnostics.CodeAnalysis;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Delivery;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.Delivery;

[ExcludeFromCodeCoverage]
[XamlCompilation(XamlCompilationOptions.Compile)]
// ReSharper disable once RedundantExtendsListEntry
public partial class DeliveryDocumentSummaryView : BaseContentPage
{
    public DeliveryDocumentSummaryView(INavigationService navigationService) : base(navigationService)
    {
        InitializeComponent();
        // The hardware scanner's barcodes mark casings delivered.
        EnableBarcodeScan = true;
        // The binding has only a path, so its source is the page's BindingContext. Until a view
        // model is set there, the page's scan command stays unresolved.
        SetBinding(BarcodeScanCommandProperty, new Binding(nameof(DeliveryDocumentSummaryViewModel.BarcodeScannedCommand)));
    }

    /// <summary>
    /// DataTemplate calls the factory each time it creates content, so rows never share a control
    /// tree.
    /// </summary>
    private DataTemplate CreateCasingItemTemplate() => new DataTemplate(CreateCasingItemCell);

    private AlternatingColorViewCell CreateCasingItemCell()
    {
        // Rows 0 and 5 are fixed 10-unit spacers around four auto-height content rows. Column 2 is
        // the only Star column, so it absorbs all width left after the Auto columns are measured.
        var grid = new Grid
        {
            Padding = new Thickness(0),
            RowSpacing = 0,
            HorizontalOptions = LayoutOptions.Fill,
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Auto)
            },
            RowDefinitions =
            {
                new RowDefinition(new GridLength(10)),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(new GridLength(10))
            }
        };
        // Each row's background comes from its item view model rather than from the cell, so the
        // color is decided per casing.
        grid.SetBinding(VisualElement.BackgroundColorProperty, nameof(DeliveryCasingListItemViewModel.BackgroundColor));

        var rejectedIndicator = new RejectedIndicator
        {
            Margin = new Thickness(0, 10, 10, 10),
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        // Column 0 is left at its default. Spanning all six rows lets the indicator run the row's
        // full height, spacer rows included, less its 10-unit top and bottom margins.
        Grid.SetRow(rejectedIndicator, 0);
        Grid.SetRowSpan(rejectedIndicator, 6);
        rejectedIndicator.SetBinding(RejectedIndicator.IsRejectedProperty, nameof(DeliveryCasingListItemViewModel.IsRejected));
        grid.Children.Add(rejectedIndicator);

        var scannedLabel = new Label
        {
            Text = FontAwesomeIcons.CHECK_CIRCLE,
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center,
            Style = (Style)FindResource("IconLabelStyle"),
            TextColor = (Color)FindResource("Green"),
            Margin = new Thickness(0, 0, 5, 0)
        };
        Grid.SetRow(scannedLabel, 1);
        Grid.SetColumn(scannedLabel, 1);
        // The check icon appears only for casings whose IsScanned is true. It sits in column 1,
        // left of the barcode.
        scannedLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(DeliveryCasingListItemViewModel.IsScanned));
        grid.Children.Add(scannedLabel);

        var barcodeLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center,
            Style = (Style)FindResource("ListItemTitleLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        barcodeLabel.SetBinding(Label.TextProperty, nameof(DeliveryCasingListItemViewModel.Barcode));
        // Placed in the Star column, the barcode gets the remaining width and is cut at its tail
        // when longer.
        Grid.SetColumn(barcodeLabel, 2);
        Grid.SetRow(barcodeLabel, 1);
        grid.Children.Add(barcodeLabel);

        var itemCodeLabel = new Label
        {
            Margin = new Thickness(0, 0, 20, 0),
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Style = (Style)FindResource("ListItemTitleLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        itemCodeLabel.SetBinding(Label.TextProperty, nameof(DeliveryCasingListItemViewModel.ItemCode));
        Grid.SetColumn(itemCodeLabel, 3);
        Grid.SetRow(itemCodeLabel, 1);
        grid.Children.Add(itemCodeLabel);

        var rowNumberLabel = new Label
        {
            Margin = new Thickness(0, 0, 20, 0),
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Style = (Style)FindResource("ListItemLargeLabelStyle"),
            LineBreakMode = LineBreakMode.WordWrap
        };
        // The row number is the only label that wraps instead of truncating.
        Grid.SetColumn(rowNumberLabel, 4);
        Grid.SetRow(rowNumberLabel, 1);
        rowNumberLabel.SetBinding(Label.TextProperty, nameof(DeliveryCasingListItemViewModel.RowNumber));
        grid.Children.Add(rowNumberLabel);

        var tireLayout = new HorizontalStackLayout
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Spacing = 10
        };
        // Spanning columns 1 and 2 starts the tire details under the check icon and lets them use
        // the barcode's width too.
        Grid.SetRow(tireLayout, 2);
        Grid.SetColumn(tireLayout, 1);
        Grid.SetColumnSpan(tireLayout, 2);

        var tireSizeLabel = new Label
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Style = (Style)FindResource("ListItemStrongLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        tireSizeLabel.SetBinding(Label.TextProperty, nameof(DeliveryCasingListItemViewModel.TireSize));
        tireLayout.Children.Add(tireSizeLabel);

        var tireBrandLabel = new Label
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Style = (Style)FindResource("ListItemStrongLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        tireBrandLabel.SetBinding(Label.TextProperty, nameof(DeliveryCasingListItemViewModel.TireBrand));
        tireLayout.Children.Add(tireBrandLabel);

        var tireSeriesLabel = new Label
        {
            Style = (Style)FindResource("ListItemStrongLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        tireSeriesLabel.SetBinding(Label.TextProperty, nameof(DeliveryCasingListItemViewModel.TireSeries));
        tireLayout.Children.Add(tireSeriesLabel);

        grid.Children.Add(tireLayout);

        var requestedLayout = new HorizontalStackLayout
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Spacing = 10
        };
        Grid.SetRow(requestedLayout, 3);
        Grid.SetColumn(requestedLayout, 1);
        Grid.SetColumnSpan(requestedLayout, 2);
        // Each child binding passes its string through the resource keyed
        // IsStringNotNullOrWhiteSpaceConverter. The resource keyed AnyAreTrueConverter then merges
        // the two results into the stack's visibility. The inner labels therefore have no
        // visibility bindings of their own.
        requestedLayout.SetBinding(VisualElement.IsVisibleProperty, new MultiBinding
        {
            Converter = (IMultiValueConverter)FindResource("AnyAreTrueConverter"),
            Bindings = new List<BindingBase>
            {
                new Binding(nameof(DeliveryCasingListItemViewModel.RequestedPattern),
                    converter: (IValueConverter)FindResource("IsStringNotNullOrWhiteSpaceConverter")),
                new Binding(nameof(DeliveryCasingListItemViewModel.RequestedPCTWidth),
                    converter: (IValueConverter)FindResource("IsStringNotNullOrWhiteSpaceConverter"))
            }
        });

        var requestedPatternLabel = new Label
        {
            Style = (Style)FindResource("ListItemStrongInfoLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        requestedPatternLabel.SetBinding(Label.TextProperty, nameof(DeliveryCasingListItemViewModel.RequestedPattern));
        requestedLayout.Children.Add(requestedPatternLabel);

        var requestedWidthLabel = new Label
        {
            Style = (Style)FindResource("ListItemStrongInfoLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        requestedWidthLabel.SetBinding(Label.TextProperty, nameof(DeliveryCasingListItemViewModel.RequestedPCTWidth));
        requestedLayout.Children.Add(requestedWidthLabel);

        grid.Children.Add(requestedLayout);

        var repairTypeLabel = new Label
        {
            Style = (Style)FindResource("ListItemStrongInfoLabelStyle"),
            Margin = new Thickness(0, 6, 0, 0)
        };
        // Row 4 holds the repair text under the requested values. Its 6-unit top margin separates
        // it from them when both show.
        Grid.SetRow(repairTypeLabel, 4);
        Grid.SetColumn(repairTypeLabel, 1);
        // Spanning columns 1 through 4 lets long repair text run under the barcode, item code and
        // row number instead of being squeezed into one column.
        Grid.SetColumnSpan(repairTypeLabel, 4);
        repairTypeLabel.SetBinding(Label.TextProperty, nameof(DeliveryCasingListItemViewModel.RepairTypeText));
        // Text and visibility bind to the same property, so the label and its top margin are only
        // present when the converter accepts RepairTypeText.
        repairTypeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(
            nameof(DeliveryCasingListItemViewModel.RepairTypeText),
            converter: (IValueConverter)FindResource("IsStringNotNullOrWhiteSpaceConverter")));
        grid.Children.Add(repairTypeLabel);

        var separator = new BoxView
        {
            HeightRequest = 1,
            HorizontalOptions = LayoutOptions.Fill
        };
        // SetAppThemeColor takes the light-theme color first and the dark-theme color second. The
        // line follows the system theme without code reacting to theme changes.
        separator.SetAppThemeColor(VisualElement.BackgroundColorProperty,
            (Color)FindResource("Gray2"),
            (Color)FindResource("LightBlue"));

        // The separator sits outside the grid, below its bottom spacer row, so it is not affected
        // by the grid's row and column layout.
        var content = new VerticalStackLayout
        {
            HorizontalOptions = LayoutOptions.Fill
        };
        content.Children.Add(grid);
        content.Children.Add(separator);

        return new AlternatingColorViewCell
        {
            View = content
        };
    }

    /// <summary>
    /// Looks up the key in the page's own Resources first, so a page-level entry overrides an
    /// application-wide one with the same key. Callers cast the result directly, so a missing key
    /// leaves that style, color or converter null rather than throwing.
    /// </summary>
    private object FindResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        // Comparing with true covers a null Application.Current, which yields null instead of
        // false. In that case, or when the key is absent, the method returns null.
        return Application.Current?.Resources.TryGetValue(key, out value) == true ? value : null;
    }
}
