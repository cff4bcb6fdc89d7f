/*
 * Builds, in code, the list row for one barcode item on the plant-to-plant transfer summary page.
 * CreateBarcodeListItemCell stacks three grids (processing, invalid, details) and then a thin
 * separator. Each grid's visibility binding on the item's IsProcessing and IsValid decides which
 * ones the row shows. Bindings given only a path resolve against the row's binding context, the
 * item view model. The processing text and the options command are instead fetched from the page's
 * view model. FindResource supplies every style, color and converter, trying the page's resources
 * before the application's.
 */
using CommunityToolkit.Maui.Behaviors;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.LoadTruck;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.LoadTruck;

public partial class LoadTruckPlantToPlantTransferSummaryView : BaseContentPage
{
    /// <summary>
    /// Builds a new cell on each call. None of its bindings has a fixed item, so the cell shows
    /// whatever item becomes its binding context.
    /// </summary>
    private AlternatingColorViewCell CreateBarcodeListItemCell()
    {
        var content = new VerticalStackLayout
        {
            HorizontalOptions = LayoutOptions.Fill
        };
        // The details grid binds the same BackgroundColor, so its area matches the rest of the
        // row.
        content.SetBinding(VisualElement.BackgroundColorProperty, nameof(LoadTruckBarcodeListItemViewModel.BackgroundColor));

        // The order in which children are added is the vertical order: processing, then invalid,
        // then details, with the separator last.
        content.Children.Add(CreateProcessingGrid());
        content.Children.Add(CreateInvalidGrid());
        content.Children.Add(CreateDetailsGrid());

        var separator = new BoxView
        {
            HeightRequest = 1,
            HorizontalOptions = LayoutOptions.Fill
        };
        // SetAppThemeColor takes the light-theme value first and the dark-theme value second.
        // Gray2 is used in light mode and LightBlue in dark mode.
        separator.SetAppThemeColor(VisualElement.BackgroundColorProperty, FindResource<Color>("Gray2"), FindResource<Color>("LightBlue"));
        content.Children.Add(separator);

        return new AlternatingColorViewCell
        {
            View = content
        };
    }

    /// <summary>
    /// Puts the spinner in a fixed 20-unit column and the text in the remaining star column.
    /// </summary>
    private Grid CreateProcessingGrid()
    {
        var grid = new Grid
        {
            Margin = new Thickness(10, 16, 20, 17),
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(20)),
                new ColumnDefinition(GridLength.Star)
            }
        };
        // The whole grid, spinner included, is visible only while the item's IsProcessing is true.
        grid.SetBinding(VisualElement.IsVisibleProperty, nameof(LoadTruckBarcodeListItemViewModel.IsProcessing));

        // IsRunning is set once and never changed, so hiding the grid is what stops the spinner
        // from being seen.
        var processingIndicator = new ActivityIndicator
        {
            Style = FindResource<Style>("ListItemProcessingIndicatorStyle"),
            IsRunning = true
        };
        Grid.SetColumn(processingIndicator, 0);
        grid.Children.Add(processingIndicator);

        var barcodeSpan = new Span { FontAttributes = FontAttributes.Bold };
        barcodeSpan.SetBinding(Span.TextProperty, nameof(LoadTruckBarcodeListItemViewModel.Barcode));

        var processingTextSpan = new Span { FontAttributes = FontAttributes.Bold };
        // FindAncestorBindingContext walks up the visual tree to the nearest ancestor whose
        // binding context is a LoadTruckPlantToPlantTransferSummaryViewModel. ProcessingLabel
        // therefore comes from the page view model, shared by every row, not from the item.
        processingTextSpan.SetBinding(Span.TextProperty, new Binding(
            "ProcessingLabel",
            source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(LoadTruckPlantToPlantTransferSummaryViewModel))));

        // The three spans join into one bold line. A barcode "A123" and a ProcessingLabel of
        // "Processing" render as "A123 - Processing".
        var processingLabel = new Label
        {
            Margin = new Thickness(10, 0, 0, 0),
            VerticalOptions = LayoutOptions.Center,
            Style = FindResource<Style>("ListItemStrongLabelStyle"),
            FormattedText = new FormattedString
            {
                Spans =
                {
                    barcodeSpan,
                    new Span { Text = " - ", FontAttributes = FontAttributes.Bold },
                    processingTextSpan
                }
            }
        };
        Grid.SetColumn(processingLabel, 1);
        grid.Children.Add(processingLabel);

        return grid;
    }

    /// <summary>
    /// Uses three columns: 21 units for the error icon, a star column for the text, and 50 units
    /// for the close icon.
    /// </summary>
    private Grid CreateInvalidGrid()
    {
        var grid = new Grid
        {
            Margin = new Thickness(10, 12, 0, 12),
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(21)),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(new GridLength(50))
            },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            }
        };
        // Visibility is the item's IsValid passed through the InvertedBoolConverter resource. The
        // invalid layout is meant to show when the item is not valid.
        grid.SetBinding(VisualElement.IsVisibleProperty, new Binding(
            nameof(LoadTruckBarcodeListItemViewModel.IsValid),
            converter: FindResource<IValueConverter>("InvertedBoolConverter")));

        var errorIconLabel = new Label
        {
            Text = FontAwesomeIcons.EXCLAMATION_CIRCLE,
            WidthRequest = 24,
            VerticalOptions = LayoutOptions.Center,
            Style = FindResource<Style>("ListItemIconLabelStyle"),
            TextColor = FindResource<Color>("Red")
        };
        Grid.SetRow(errorIconLabel, 0);
        Grid.SetColumn(errorIconLabel, 0);
        grid.Children.Add(errorIconLabel);

        var barcodeLabel = new Label
        {
            Style = FindResource<Style>("ListItemTitleLabelStyle")
        };
        barcodeLabel.SetBinding(Label.TextProperty, nameof(LoadTruckBarcodeListItemViewModel.Barcode));
        Grid.SetRow(barcodeLabel, 0);
        Grid.SetColumn(barcodeLabel, 1);
        grid.Children.Add(barcodeLabel);

        var statusMessageLabel = new Label
        {
            LineBreakMode = LineBreakMode.WordWrap,
            Margin = new Thickness(0, 6, 0, 0),
            Style = FindResource<Style>("ListItemStrongInfoLabelStyle")
        };
        // Row 1 holds the status message below the barcode, and word wrap lets a long message grow
        // that Auto-sized row.
        statusMessageLabel.SetBinding(Label.TextProperty, nameof(LoadTruckBarcodeListItemViewModel.StatusMessage));
        Grid.SetRow(statusMessageLabel, 1);
        Grid.SetColumn(statusMessageLabel, 0);
        // Starts at column 0 and spans two columns, so the message runs under both the error icon
        // and the barcode. It stops before the close icon's column.
        Grid.SetColumnSpan(statusMessageLabel, 2);
        grid.Children.Add(statusMessageLabel);

        var closeIconLabel = new Label
        {
            Text = FontAwesomeIcons.TIMES,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Center,
            Style = FindResource<Style>("LargeIconLabelStyle")
        };
        Grid.SetRow(closeIconLabel, 0);
        Grid.SetColumn(closeIconLabel, 2);
        // Spans both rows so the close icon is centred vertically against the barcode and the
        // message together.
        Grid.SetRowSpan(closeIconLabel, 2);
        grid.Children.Add(closeIconLabel);

        return grid;
    }

    /// <summary>
    /// Rows 0 and 5 are fixed 10-unit spacers and rows 1 to 4 carry content. Column 0 holds the
    /// rejected indicator, column 1 the scanned icon, column 2 the barcode (the only star column),
    /// columns 3 and 4 the item code and line number, and column 5 the options button.
    /// </summary>
    private Grid CreateDetailsGrid()
    {
        var grid = new Grid
        {
            RowSpacing = 0,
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
            },
            HorizontalOptions = LayoutOptions.Fill
        };
        grid.SetBinding(VisualElement.BackgroundColorProperty, nameof(LoadTruckBarcodeListItemViewModel.BackgroundColor));
        // Visibility combines inverted IsProcessing with IsValid through the AllAreTrueConverter
        // resource. Details are meant to show only for an item that is both not processing and
        // valid.
        grid.SetBinding(VisualElement.IsVisibleProperty, new MultiBinding
        {
            Converter = FindResource<IMultiValueConverter>("AllAreTrueConverter"),
            Bindings =
            {
                new Binding(nameof(LoadTruckBarcodeListItemViewModel.IsProcessing), converter: FindResource<IValueConverter>("InvertedBoolConverter")),
                new Binding(nameof(LoadTruckBarcodeListItemViewModel.IsValid))
            }
        });

        // No column is set, so the indicator sits in column 0. It spans rows 1 to 4, marking the
        // full height of the content.
        var rejectedIndicator = new RejectedIndicator
        {
            Margin = new Thickness(0, 0, 10, 0),
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        rejectedIndicator.SetBinding(RejectedIndicator.IsRejectedProperty, nameof(LoadTruckBarcodeListItemViewModel.IsRejected));
        Grid.SetRow(rejectedIndicator, 1);
        Grid.SetRowSpan(rejectedIndicator, 4);
        grid.Children.Add(rejectedIndicator);

        var scannedIconLabel = new Label
        {
            Text = FontAwesomeIcons.CHECK_CIRCLE,
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center,
            Style = FindResource<Style>("IconLabelStyle"),
            TextColor = FindResource<Color>("Green"),
            Margin = new Thickness(0, 0, 5, 0)
        };
        // The check icon's visibility follows the item's IsScanned.
        scannedIconLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(LoadTruckBarcodeListItemViewModel.IsScanned));
        Grid.SetRow(scannedIconLabel, 1);
        Grid.SetColumn(scannedIconLabel, 1);
        grid.Children.Add(scannedIconLabel);

        // The barcode and the wheel icon share one horizontal stack in column 2. This keeps the
        // icon directly after the barcode text rather than at the column's far edge.
        var barcodeLayout = new HorizontalStackLayout();
        Grid.SetColumn(barcodeLayout, 2);
        Grid.SetRow(barcodeLayout, 1);

        var barcodeLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center,
            Style = FindResource<Style>("ListItemTitleLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        barcodeLabel.SetBinding(Label.TextProperty, nameof(LoadTruckBarcodeListItemViewModel.Barcode));
        barcodeLayout.Children.Add(barcodeLabel);

        var mountedWheelIconLabel = new Label
        {
            Margin = new Thickness(8, 0, 0, 0),
            Text = FontAwesomeIcons.WHEEL,
            WidthRequest = 24,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Start,
            Style = FindResource<Style>("ListItemIconLabelStyle")
        };
        // The wheel icon's visibility follows IsMountedWheelVisible, independent of the scanned
        // and rejected states.
        mountedWheelIconLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(LoadTruckBarcodeListItemViewModel.IsMountedWheelVisible));
        Grid.SetColumn(mountedWheelIconLabel, 2);
        barcodeLayout.Children.Add(mountedWheelIconLabel);

        grid.Children.Add(barcodeLayout);

        var itemCodeLabel = new Label
        {
            Margin = new Thickness(0, 0, 20, 0),
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Style = FindResource<Style>("ListItemTitleLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        itemCodeLabel.SetBinding(Label.TextProperty, nameof(LoadTruckBarcodeListItemViewModel.ItemCode));
        Grid.SetColumn(itemCodeLabel, 3);
        Grid.SetRow(itemCodeLabel, 1);
        grid.Children.Add(itemCodeLabel);

        var lineNumberLabel = new Label
        {
            Margin = new Thickness(0, 0, 20, 0),
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Style = FindResource<Style>("ListItemLabelStyle"),
            LineBreakMode = LineBreakMode.WordWrap
        };
        // The "{0:000}" format pads a numeric LineNumber to at least three digits: 7 becomes
        // "007", 42 becomes "042", and 1234 stays "1234".
        lineNumberLabel.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.LineNumber), stringFormat: "{0:000}"));
        Grid.SetColumn(lineNumberLabel, 4);
        Grid.SetRow(lineNumberLabel, 1);
        grid.Children.Add(lineNumberLabel);

        var tireSizeBrandSeriesLabel = new Label
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Style = FindResource<Style>("ListItemStrongLabelStyle"),
            LineBreakMode = LineBreakMode.WordWrap
        };
        // Spans columns 1 to 4 on row 2, leaving column 0 to the rejected indicator and column 5
        // to the options button.
        tireSizeBrandSeriesLabel.SetBinding(Label.TextProperty, nameof(LoadTruckBarcodeListItemViewModel.TireSizeBrandSeries));
        Grid.SetRow(tireSizeBrandSeriesLabel, 2);
        Grid.SetColumn(tireSizeBrandSeriesLabel, 1);
        Grid.SetColumnSpan(tireSizeBrandSeriesLabel, 4);
        grid.Children.Add(tireSizeBrandSeriesLabel);

        var requestedLayout = new HorizontalStackLayout
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Spacing = 10
        };
        // The AnyAreTrueConverter resource combines both blank-string checks, so the row is meant
        // to appear when either RequestedPattern or RequestedPCTWidth has text. The two labels
        // inside have no visibility binding of their own.
        requestedLayout.SetBinding(VisualElement.IsVisibleProperty, new MultiBinding
        {
            Converter = FindResource<IMultiValueConverter>("AnyAreTrueConverter"),
            Bindings =
            {
                new Binding(nameof(LoadTruckBarcodeListItemViewModel.RequestedPattern), converter: FindResource<IValueConverter>("IsStringNotNullOrWhiteSpaceConverter")),
                new Binding(nameof(LoadTruckBarcodeListItemViewModel.RequestedPCTWidth), converter: FindResource<IValueConverter>("IsStringNotNullOrWhiteSpaceConverter"))
            }
        });
        Grid.SetRow(requestedLayout, 3);
        Grid.SetColumn(requestedLayout, 1);
        Grid.SetColumnSpan(requestedLayout, 4);

        var requestedPatternLabel = new Label
        {
            Style = FindResource<Style>("ListItemStrongInfoLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        requestedPatternLabel.SetBinding(Label.TextProperty, nameof(LoadTruckBarcodeListItemViewModel.RequestedPattern));
        requestedLayout.Children.Add(requestedPatternLabel);

        var requestedWidthLabel = new Label
        {
            Style = FindResource<Style>("ListItemStrongInfoLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        requestedWidthLabel.SetBinding(Label.TextProperty, nameof(LoadTruckBarcodeListItemViewModel.RequestedPCTWidth));
        requestedLayout.Children.Add(requestedWidthLabel);

        grid.Children.Add(requestedLayout);

        var repairTypeLabel = new Label
        {
            Style = FindResource<Style>("ListItemStrongInfoLabelStyle"),
            Margin = new Thickness(0, 6, 0, 0)
        };
        repairTypeLabel.SetBinding(Label.TextProperty, nameof(LoadTruckBarcodeListItemViewModel.RepairTypeText));
        // Binds RepairTypeText twice: once as the label's text and once, through the blank-string
        // converter, as its visibility. Whitespace-only text therefore hides the label instead of
        // showing an empty line.
        repairTypeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(
            nameof(LoadTruckBarcodeListItemViewModel.RepairTypeText),
            converter: FindResource<IValueConverter>("IsStringNotNullOrWhiteSpaceConverter")));
        Grid.SetRow(repairTypeLabel, 4);
        Grid.SetColumn(repairTypeLabel, 1);
        Grid.SetColumnSpan(repairTypeLabel, 4);
        grid.Children.Add(repairTypeLabel);

        var optionsButton = new Button
        {
            Margin = new Thickness(0, 0, 15, 0),
            Padding = new Thickness(3),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
            Style = FindResource<Style>("ListItemEllipsisButtonStyle"),
            Text = FontAwesomeIcons.VERTICAL_ELLIPSIS
        };
        // Turns the button's Clicked event into a command call, so the button needs no Command of
        // its own.
        var optionsBehavior = new EventToCommandBehavior
        {
            EventName = "Clicked"
        };
        // FindByName resolves the element named "view" in the page's name scope when the cell is
        // built. The command is read from that element's BindingContext, so
        // ShowCasingOptionsCommand belongs to the page's context, not to the item.
        optionsBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("BindingContext.ShowCasingOptionsCommand", source: FindByName("view")));
        // The "." path binds the parameter to the item view model itself, so the shared command
        // learns which row was tapped.
        optionsBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, ".");
        optionsButton.Behaviors.Add(optionsBehavior);
        Grid.SetColumn(optionsButton, 5);
        // Spans rows 1 to 4 in column 5, so the ellipsis button stands beside all of the item's
        // content lines.
        Grid.SetRowSpan(optionsButton, 4);
        Grid.SetRow(optionsButton, 1);
        grid.Children.Add(optionsButton);

        return grid;
    }

    /// <summary>
    /// Searches the page's own Resources first and the application's resources second, casting the
    /// match to T.
    /// </summary>
    private T FindResource<T>(string key)
    {
        // The second lookup runs only when the page has no entry for the key. If
        // Application.Current is null, the ?. yields null and the == true comparison is false.
        if (Resources.TryGetValue(key, out var value) || Application.Current?.Resources.TryGetValue(key, out value) == true)
        {
            // The cast is unchecked, so a resource stored under the key as a different type throws
            // InvalidCastException here.
            return (T)value;
        }

        // A key found in neither dictionary returns default(T). For the styles, colors and
        // converters requested above, that is null.
        return default;
    }
}
