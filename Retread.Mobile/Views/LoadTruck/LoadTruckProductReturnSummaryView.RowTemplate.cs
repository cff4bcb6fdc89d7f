/*
 * Builds the row template for a list whose rows bind to LoadTruckBarcodeListItemViewModel
 * properties. Each row stacks a processing status line, an invalid-barcode block, a details grid
 * and a divider in one vertical layout, and the item's IsProcessing and IsValid flags decide which
 * sections show. Styles, colors and converters are read by key from this.Resources each time a row
 * is built, so those keys must already exist on the page by then. The processing caption, the
 * resolve caption and the casing-options command come from the page's BindingContext rather than
 * from the item.
 */
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Converters;
using CommunityToolkit.Maui.Markup;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.LoadTruck;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.LoadTruck;

public partial class LoadTruckProductReturnSummaryView : BaseContentPage
{
    /// <summary>
    /// The expression-bodied property returns a new DataTemplate on every read, and the list runs
    /// the factory lambda once for each cell it creates, so every row gets its own set of controls
    /// and bindings.
    /// </summary>
    DataTemplate LoadDataTemplate => new(() =>
    {
        // The wrapper built below becomes this cell's View just before the factory returns.
        AlternatingColorViewCell cell = new();

        VerticalStackLayout wrapper = new()
        {
            HorizontalOptions = LayoutOptions.Fill
        };

        // The item's BackgroundColor is bound here and again on detailsGrid, so the details area
        // keeps the same fill as the row around it.
        wrapper.SetBinding(
            BackgroundColorProperty,
            new Binding(
                nameof(LoadTruckBarcodeListItemViewModel.BackgroundColor)
            ));

        // The 20-unit column holds the spinner and the star column holds the caption.
        Grid statusGrid = new()
        {
            Margin = new Thickness(10, 16, 20, 17),
            ColumnDefinitions = new ColumnDefinitionCollection
            {
                new(20),
                new(GridLength.Star)
            }
        };

        // This depends only on IsProcessing and not on IsValid, so an item that is processing and
        // also invalid shows both this line and the invalid block.
        statusGrid.SetBinding(
            IsVisibleProperty,
            new Binding(
                nameof(LoadTruckBarcodeListItemViewModel.IsProcessing)
            ));

        // The spinner always runs; the status grid's visibility alone decides whether it is seen.
        ActivityIndicator processingActivityIndicator = new()
        {
            Style = (Style)this.Resources["ListItemProcessingIndicatorStyle"],
            IsRunning = true
        };

        Grid.SetColumn(processingActivityIndicator, 0);

        statusGrid.Add(processingActivityIndicator);

        // The caption joins three bold spans, for example Barcode "12345" and a page
        // ProcessingLabel of "Processing" give "12345 - Processing".
        Label processingListItemLabel = new()
        {
            Style = (Style)this.Resources["ListItemStrongLabelStyle"],
            Margin = new Thickness(10, 0, 0, 0),
            VerticalOptions = LayoutOptions.Center,
            FormattedText = new FormattedString
            {
                Spans =
                {
                    new Span
                    {
                        // The first span is bound to the item, because it takes the template's
                        // default binding context.
                        FontAttributes = FontAttributes.Bold
                    }.Bind(
                        Span.TextProperty,
                        nameof(LoadTruckBarcodeListItemViewModel.Barcode)),
                    new Span
                    {
                        Text = " - ",
                        FontAttributes = FontAttributes.Bold,
                    },
                    new Span
                    {
                        FontAttributes = FontAttributes.Bold,
                    }.Bind(
                        Span.TextProperty,
                        source: new RelativeBindingSource(
                            RelativeBindingSourceMode.FindAncestor,
                            typeof(LoadTruckProductReturnSummaryView)),
                        path: "BindingContext.ProcessingLabel")
                }
            }
        };

        // Column 1 is the star column, so the caption gets all the width the spinner leaves.
        Grid.SetColumn(processingListItemLabel, 1);

        statusGrid.Add(processingListItemLabel);

        wrapper.Add(statusGrid);

        // A 21-unit icon column, a star text column and a 50-unit trailing column for the status
        // mark, over two auto rows for the barcode and its message.
        Grid invalidGrid = new()
        {
            Margin = new Thickness(20, 12, 0, 12),
            ColumnDefinitions = new ColumnDefinitionCollection
            {
                new(21),
                new(GridLength.Star),
                new(50)
            },
            RowDefinitions = new RowDefinitionCollection
            {
                new(GridLength.Auto),
                new(GridLength.Auto)
            }
        };

        // The block shows when IsValid is false, using the InvertedBoolConverter stored in the
        // page resources.
        invalidGrid.SetBinding(
            IsVisibleProperty,
            new Binding(
                nameof(LoadTruckBarcodeListItemViewModel.IsValid),
                converter: (IValueConverter)this.Resources["InvertedBoolConverter"]));

        // The glyph is an icon-font character and its red comes from the resources, so it does not
        // follow the app theme the way the resolve label does.
        Label warningIconLabel = new()
        {
            Style = (Style)this.Resources["ListItemIconLabelStyle"],
            Text = FontAwesomeIcons.EXCLAMATION_CIRCLE,
            WidthRequest = 24,
            VerticalOptions = LayoutOptions.Center,
            TextColor = (Color)this.Resources["Red"]
        };

        Grid.SetRow(warningIconLabel, 0);
        Grid.SetColumn(warningIconLabel, 0);

        invalidGrid.Add(warningIconLabel);

        Label invalidBarcodeLabel = new()
        {
            Style = (Style)this.Resources["ListItemTitleLabelStyle"]
        };

        Grid.SetRow(invalidBarcodeLabel, 0);
        Grid.SetColumn(invalidBarcodeLabel, 1);

        invalidBarcodeLabel.SetBinding(
            Label.TextProperty,
            new Binding(
                nameof(LoadTruckBarcodeListItemViewModel.Barcode))
        );

        invalidGrid.Add(invalidBarcodeLabel);

        // The second row holds the item's StatusMessage under the barcode.
        Label errorListItemLabel = new()
        {
            Style = (Style)this.Resources["ListItemStrongInfoLabelStyle"]
        };

        Grid.SetRow(errorListItemLabel, 1);
        Grid.SetColumn(errorListItemLabel, 0);
        // Spanning columns 0 and 1 lets the message run under the icon and barcode but stop before
        // the 50-unit column, so it never slides under the trailing mark.
        Grid.SetColumnSpan(errorListItemLabel, 2);

        errorListItemLabel.SetBinding(
            Label.TextProperty,
            new Binding(nameof(LoadTruckBarcodeListItemViewModel.StatusMessage))
        );

        errorListItemLabel.LineBreakMode = LineBreakMode.WordWrap;
        errorListItemLabel.Margin = new Thickness(0, 6, 0, 0);

        invalidGrid.Add(errorListItemLabel);

        // The label shares column 1 with the barcode label and is pushed to the end of that
        // column, so it sits at the right edge over both rows rather than in a column of its own.
        Label resolveLabel = new()
        {
            Style = (Style)this.Resources["ListItemStrongInfoLabelStyle"],
            TextTransform = TextTransform.Uppercase,
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Center,
            LineBreakMode = LineBreakMode.WordWrap
        };

        Grid.SetRow(resolveLabel, 0);
        Grid.SetColumn(resolveLabel, 1);
        Grid.SetRowSpan(resolveLabel, 2);

        // FindAncestor walks up the visual tree to this page, so the text comes from the page's
        // BindingContext and every invalid row shows the same caption.
        resolveLabel.Bind(
            Label.TextProperty,
            source: new RelativeBindingSource(
                RelativeBindingSourceMode.FindAncestor,
                typeof(LoadTruckProductReturnSummaryView)),
            path: "BindingContext.ResolveLabel");

        // Red is used under the light theme and Pink under the dark theme.
        resolveLabel.SetAppThemeColor(
            Label.TextColorProperty,
            (Color)this.Resources["Red"],
            (Color)this.Resources["Pink"]);

        // ContainsDuplicateCasings drives this label and the trailing icon in opposite ways: when
        // it is true the resolve caption shows, and otherwise the cross icon shows.
        resolveLabel.SetBinding(
            IsVisibleProperty,
            new Binding(nameof(LoadTruckBarcodeListItemViewModel.ContainsDuplicateCasings)));

        invalidGrid.Add(resolveLabel);

        Label invalidIconLabel = new()
        {
            Style = (Style)this.Resources["LargeIconLabelStyle"],
            Text = FontAwesomeIcons.TIMES,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Center
        };

        Grid.SetRow(invalidIconLabel, 0);
        Grid.SetColumn(invalidIconLabel, 2);
        Grid.SetRowSpan(invalidIconLabel, 2);

        // This converter is a new instance created here, not the resource-keyed
        // InvertedBoolConverter used elsewhere in the template.
        invalidIconLabel.SetBinding(
            IsVisibleProperty,
            new Binding(
                nameof(LoadTruckBarcodeListItemViewModel.ContainsDuplicateCasings),
                converter: new InvertedBoolConverter()));

        invalidGrid.Add(invalidIconLabel);

        wrapper.Add(invalidGrid);

        #region List item grid with details

        // Rows: a 10-unit top gap, then barcode line, account and location, tire size,
        // specifications, and a 10-unit bottom gap. Column 4 is kept for the ellipsis button, so
        // the spanning labels below cover only columns 0 to 3.
        Grid detailsGrid = new()
        {
            RowSpacing = 0,
            Margin = new Thickness(10, 0, 0, 0),
            ColumnDefinitions = new ColumnDefinitionCollection
            {
                new(GridLength.Auto),
                new(GridLength.Star),
                new(GridLength.Auto),
                new(GridLength.Auto),
                new(GridLength.Auto)
            },
            RowDefinitions = new RowDefinitionCollection
            {
                new(10),
                new(GridLength.Auto),
                new(GridLength.Auto),
                new(GridLength.Auto),
                new(GridLength.Auto),
                new(10)
            },
            HorizontalOptions = LayoutOptions.Fill
        };

        detailsGrid.SetBinding(
            BackgroundColorProperty,
            new Binding(
                nameof(LoadTruckBarcodeListItemViewModel.BackgroundColor)
            ));

        // Details show only when the item is not processing and IsValid is true; both inputs must
        // be true for AllAreTrueConverter. This is the complement of invalidGrid, which shows
        // when IsValid is false.
        detailsGrid.SetBinding(
            IsVisibleProperty,
            new MultiBinding
            {
                Converter = (IMultiValueConverter)this.Resources["AllAreTrueConverter"],
                Bindings =
                {
                    new Binding(
                        nameof(LoadTruckBarcodeListItemViewModel.IsProcessing),
                        converter: (IValueConverter)this.Resources["InvertedBoolConverter"]),
                    new Binding(
                        nameof(LoadTruckBarcodeListItemViewModel.IsValid))
                }
            }
        );

        // The barcode goes in the star column, so it takes the leftover width and truncates at its
        // tail when space runs short.
        HorizontalStackLayout barcodeLayout = new();

        Grid.SetColumn(barcodeLayout, 1);
        Grid.SetRow(barcodeLayout, 1);

        Label barcodeLabel = new()
        {
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center,
            Margin = new Thickness(10, 0, 0, 0),
            Style = (Style)this.Resources["ListItemTitleLabelStyle"],
            LineBreakMode = LineBreakMode.TailTruncation
        };

        barcodeLabel.SetBinding(
            Label.TextProperty,
            new Binding(nameof(LoadTruckBarcodeListItemViewModel.Barcode)));

        barcodeLayout.Add(barcodeLabel);

        detailsGrid.Add(barcodeLayout);

        #region Item Code

        // Item code and line number sit in auto columns 2 and 3 to the right of the barcode, and
        // each keeps a 20-unit right margin.
        Label itemCodeLabel = new()
        {
            Margin = new Thickness(0, 0, 20, 0),
            Style = (Style)this.Resources["ListItemTitleLabelStyle"],
            HorizontalOptions = LayoutOptions.StartAndExpand,
            LineBreakMode = LineBreakMode.TailTruncation
        };

        Grid.SetColumn(itemCodeLabel, 2);
        Grid.SetRow(itemCodeLabel, 1);

        itemCodeLabel.SetBinding(
            Label.TextProperty,
            new Binding(nameof(LoadTruckBarcodeListItemViewModel.ItemCode)));

        detailsGrid.Add(itemCodeLabel);

        #endregion

        Label lineNoLabel = new()
        {
            Margin = new Thickness(0, 0, 20, 0),
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Style = (Style)this.Resources["ListItemLabelStyle"],
            LineBreakMode = LineBreakMode.WordWrap
        };

        Grid.SetColumn(lineNoLabel, 3);
        Grid.SetRow(lineNoLabel, 1);

        // The "000" format pads a numeric LineNumber to at least three digits, for example 7 shows
        // as "007" and 1234 stays "1234".
        lineNoLabel.Bind(
            Label.TextProperty,
            nameof(LoadTruckBarcodeListItemViewModel.LineNumber),
            stringFormat: "{0:000}");

        detailsGrid.Add(lineNoLabel);

        Label accountLocationLabel = new()
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Margin = new Thickness(10, 0, 0, 0),
            Style = (Style)this.Resources["ListItemStrongLabelStyle"],
            LineBreakMode = LineBreakMode.WordWrap
        };

        Grid.SetRow(accountLocationLabel, 2);
        Grid.SetColumn(accountLocationLabel, 0);
        // Spanning columns 0 to 3 gives the account and location name the full row width apart
        // from the ellipsis column, and it wraps instead of truncating.
        Grid.SetColumnSpan(accountLocationLabel, 4);

        accountLocationLabel.SetBinding(
            Label.TextProperty,
            new Binding(nameof(LoadTruckBarcodeListItemViewModel.AccountLocationName)));

        detailsGrid.Add(accountLocationLabel);

        #region Casing

        // Pattern, width and repair type appear in one horizontal row, 10 units apart.
        HorizontalStackLayout itemSpecifications = new()
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Margin = new Thickness(10, 5, 0, 0),
            Spacing = 10,
        };

        Grid.SetRow(itemSpecifications, 4);
        Grid.SetColumn(itemSpecifications, 0);
        Grid.SetColumnSpan(itemSpecifications, 4);

        // The whole row shows when at least one of the three strings is non-blank. Each label also
        // hides itself when its own string is blank, so a row with only a width shows just that
        // label.
        itemSpecifications.SetBinding(
            VisualElement.IsVisibleProperty,
            new MultiBinding
            {
                Converter = (IMultiValueConverter)this.Resources["AnyAreTrueConverter"],
                Bindings =
                {
                    new Binding(
                        nameof(LoadTruckBarcodeListItemViewModel.RequestedPattern),
                        converter: (IValueConverter)this.Resources["IsStringNotNullOrWhiteSpaceConverter"]),
                    new Binding(
                        nameof(LoadTruckBarcodeListItemViewModel.RequestedPCTWidth),
                        converter: (IValueConverter)this.Resources["IsStringNotNullOrWhiteSpaceConverter"]),
                    new Binding(
                        nameof(LoadTruckBarcodeListItemViewModel.RepairTypeText),
                        converter: (IValueConverter)this.Resources["IsStringNotNullOrWhiteSpaceConverter"])
                }
            }
        );

        Label requestedPatternLabel = new()
        {
            Style = (Style)this.Resources["ListItemStrongInfoLabelStyle"]
        };

        requestedPatternLabel.SetBinding(
            Label.TextProperty,
            new Binding(nameof(LoadTruckBarcodeListItemViewModel.RequestedPattern))
        );

        // Tail truncation keeps each value on one line, because a horizontal stack gives its
        // children no width limit to wrap against.
        requestedPatternLabel.LineBreakMode = LineBreakMode.TailTruncation;

        requestedPatternLabel.SetBinding(
            VisualElement.IsVisibleProperty,
            new Binding(
                nameof(LoadTruckBarcodeListItemViewModel.RequestedPattern),
                converter: (IValueConverter)this.Resources["IsStringNotNullOrWhiteSpaceConverter"])
        );

        itemSpecifications.Add(requestedPatternLabel);

        Label widthLabel = new()
        {
            Style = (Style)this.Resources["ListItemStrongInfoLabelStyle"]
        };

        widthLabel.SetBinding(
            Label.TextProperty,
            new Binding(nameof(LoadTruckBarcodeListItemViewModel.RequestedPCTWidth))
        );

        widthLabel.LineBreakMode = LineBreakMode.TailTruncation;

        widthLabel.SetBinding(
            VisualElement.IsVisibleProperty,
            new Binding(
                nameof(LoadTruckBarcodeListItemViewModel.RequestedPCTWidth),
                converter: (IValueConverter)this.Resources["IsStringNotNullOrWhiteSpaceConverter"])
        );

        itemSpecifications.Add(widthLabel);

        Label repairTypeLabel = new()
        {
            Style = (Style)this.Resources["ListItemStrongInfoLabelStyle"]
        };

        repairTypeLabel.SetBinding(
            Label.TextProperty,
            new Binding(nameof(LoadTruckBarcodeListItemViewModel.RepairTypeText))
        );

        repairTypeLabel.LineBreakMode = LineBreakMode.TailTruncation;

        repairTypeLabel.SetBinding(
            VisualElement.IsVisibleProperty,
            new Binding(
                nameof(LoadTruckBarcodeListItemViewModel.RepairTypeText),
                converter: (IValueConverter)this.Resources["IsStringNotNullOrWhiteSpaceConverter"])
        );

        itemSpecifications.Add(repairTypeLabel);

        #endregion

        #region Tire Size Brand Series

        Label tireSizeBrandSeriesLabel = new()
        {
            Style = (Style)this.Resources["ListItemStrongLabelStyle"],
            Margin = new Thickness(10, 0, 0, 0),
            HorizontalOptions = LayoutOptions.StartAndExpand,
            LineBreakMode = LineBreakMode.WordWrap
        };

        // Row 3 puts tire size, brand and series above the specifications row even though this
        // label is added to the grid first.
        Grid.SetRow(tireSizeBrandSeriesLabel, 3);
        Grid.SetColumn(tireSizeBrandSeriesLabel, 0);
        Grid.SetColumnSpan(tireSizeBrandSeriesLabel, 4);

        tireSizeBrandSeriesLabel.SetBinding(
            Label.TextProperty,
            new Binding(nameof(LoadTruckBarcodeListItemViewModel.TireSizeBrandSeries)));

        detailsGrid.Add(tireSizeBrandSeriesLabel);

        #endregion

        // Grid.SetRow and SetColumn already placed this layout in row 4, so the order of the Add
        // calls changes only child order, not position.
        detailsGrid.Add(itemSpecifications);

        // The button fills its cell, and that cell stays as wide as the auto column lets it be.
        Button ellipsisButton = new()
        {
            Margin = new Thickness(0, 0, 15, 0),
            Padding = new Thickness(3),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
            Style = (Style) this.Resources["ListItemEllipsisButtonStyle"],
            Text = FontAwesomeIcons.VERTICAL_ELLIPSIS
        };

        Grid.SetColumn(ellipsisButton, 4);
        // Spanning rows 1 to 4 keeps the button the full height of the content rows, between the
        // two 10-unit gaps.
        Grid.SetRowSpan(ellipsisButton, 4);
        Grid.SetRow(ellipsisButton, 1);

        // Need to be able to access the showCasingOptions command
        //  on the view's view model from an item in the LineItems
        //  collection.
        EventToCommandBehavior optionsBehavior = new()
        {
            EventName = "Clicked",
        };

        // Inside the template the binding context is the list item, so the command is read from
        // this page's BindingContext (a behavior takes no relative source); a plain path would
        // look for the command on the item.
        optionsBehavior.SetBinding(
            EventToCommandBehavior.CommandProperty,
            new Binding(
                path: "BindingContext.ShowCasingOptionsCommand",
                source: this));

        // Also pass the corresponding view model
        optionsBehavior.SetBinding(
            EventToCommandBehavior.CommandParameterProperty,
            new Binding());

        // The behavior is attached to the button only after both bindings are set, and it runs the
        // command each time the button raises Clicked.
        ellipsisButton.Behaviors.Add(optionsBehavior);

        detailsGrid.Add(ellipsisButton);

        // The details grid is the third section of the wrapper, below the status and invalid
        // sections.
        wrapper.Add(detailsGrid);

        #endregion

        // Line color
        BoxView lineBoxView = new()
        {
            HeightRequest = 1,
            HorizontalOptions = LayoutOptions.Fill
        };

        // A one-unit divider drawn in Gray2 under the light theme and LightBlue under the dark
        // theme. It has no visibility binding, so every row ends with it whatever the item's
        // state.
        lineBoxView.SetAppThemeColor(
            BackgroundColorProperty,
            (Color)this.Resources["Gray2"],
            (Color)this.Resources["LightBlue"]);

        wrapper.Add(lineBoxView);

        // The wrapper's children stack in the order they were added: status, invalid block,
        // details, divider. Sections that are hidden take no space in the stack.
        cell.View = wrapper;

        return cell;
    });
}
