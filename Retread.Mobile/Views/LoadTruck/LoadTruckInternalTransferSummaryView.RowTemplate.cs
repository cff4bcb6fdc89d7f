/*
 * Builds, in code, the row template for the internal transfer summary list on a load-truck page.
 * Each row is a cell whose content stacks four parts in order: a processing banner, an
 * invalid-scan banner, a details block and a one-unit separator. Nearly every element binds to a
 * barcode list item view model. Two labels instead read text from the nearest ancestor whose
 * binding context is the summary view model, and the options button reads its command from the
 * page's own BindingContext. Styles, colors and converters come through GetResource, which checks
 * the page's resources before the application's. Visibility bindings on the three blocks decide
 * what a row shows for the item's processing and validity state.
 */
using Retread.Mobile.Mvvm.ViewModels.LoadTruck;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.LoadTruck;

public partial class LoadTruckInternalTransferSummaryView : BaseContentPage
{
    /// <summary>
    /// Looks up a resource by key in the page's own Resources first, then in the application-wide
    /// dictionary, so a page-level entry wins over an app-level one with the same key. It returns
    /// null when neither dictionary has the key or Application.Current is not set. The callers'
    /// casts to Style, Color and converter interfaces are reference conversions, so a missing key
    /// gives a null property value rather than a cast exception.
    /// </summary>
    private object GetResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;

        // The null check on Application.Current keeps the fallback lookup from throwing when no
        // application object exists. In that case the method falls through to null like any other
        // miss.
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;

        return null;
    }

    /// <summary>
    /// Returns a DataTemplate whose factory lambda runs once for each cell the list creates. Every
    /// control, binding and converter lookup below is therefore made fresh for each row; only the
    /// looked-up resource objects themselves are shared across rows. The lambda captures this page,
    /// which the options-button command binding relies on.
    /// </summary>
    private DataTemplate LoadDataTemplate()
    {
        return new DataTemplate(() =>
                                {
                                    // The cell is created first but receives its content only at
                                    // the end, once the whole stack layout has been assembled.
                                    var viewCell = new Retread.Mobile.Controls.AlternatingColorViewCell();

                                    var otherInfoStackLayout = new VerticalStackLayout
                                                               {
                                                                   HorizontalOptions = LayoutOptions.Fill
                                                               };
                                    // The row background follows the item's BackgroundColor. The
                                    // details grid binds the same property, so both surfaces show
                                    // the same color.
                                    otherInfoStackLayout.SetBinding(VisualElement.BackgroundColorProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.BackgroundColor)));

                                    // Processing banner: a 20-unit column for the spinner and a
                                    // star column for the text. It is visible only while the
                                    // item's IsProcessing is true.
                                    var processingGrid = new Grid
                                                       {
                                                           Margin = new Thickness(10, 16, 20, 17),
                                                           ColumnDefinitions =
                                                           {
                                                               new ColumnDefinition(20),
                                                               new ColumnDefinition(GridLength.Star)
                                                           }
                                                       };
                                    // This single binding controls both the spinner and the text,
                                    // because both are children of this grid.
                                    processingGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.IsProcessing)));

                                    // The spinner is always running. Whether it can be seen
                                    // depends only on the parent grid's visibility, so it needs no
                                    // binding of its own.
                                    var processingActivityIndicator = new ActivityIndicator
                                                                      {
                                                                          Style = (Style)GetResource("ListItemProcessingIndicatorStyle"),
                                                                          IsRunning = true
                                                                      };
                                    processingGrid.Add(processingActivityIndicator, 0, 0);

                                    var processingLabel = new Label
                                                          {
                                                              Style = (Style)GetResource("ListItemStrongLabelStyle"),
                                                              Margin = new Thickness(10, 0, 0, 0),
                                                              VerticalOptions = LayoutOptions.Center
                                                          };

                                    // Composes "<barcode> - <processing text>" from three bold
                                    // spans. The spans start with empty text, so only the literal
                                    // dash shows until the bindings resolve.
                                    var processingFormattedLabel = new FormattedString();
                                    processingFormattedLabel.Spans.Add(new Span { Text = string.Empty, FontAttributes = FontAttributes.Bold });
                                    processingFormattedLabel.Spans.Add(new Span { Text = " - ", FontAttributes = FontAttributes.Bold });
                                    processingFormattedLabel.Spans.Add(new Span { Text = string.Empty, FontAttributes = FontAttributes.Bold });
                                    // Span 0 shows the row item's own Barcode.
                                    processingFormattedLabel.Spans[0].SetBinding(Span.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.Barcode)));
                                    // Span 2 reads ProcessingLabel from the nearest ancestor whose
                                    // BindingContext is a
                                    // LoadTruckInternalTransferSummaryViewModel, so every row
                                    // shows the same page-level wording. For example, with Barcode
                                    // "A123" and ProcessingLabel "Checking", the label reads "A123
                                    // - Checking". The ancestor search can succeed only once the
                                    // cell sits under such an element in the visual tree.
                                    processingFormattedLabel.Spans[2].SetBinding(Span.TextProperty, new Binding(nameof(LoadTruckInternalTransferSummaryViewModel.ProcessingLabel),
                                                                                                                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(LoadTruckInternalTransferSummaryViewModel))));
                                    processingLabel.FormattedText = processingFormattedLabel;
                                    processingGrid.Add(processingLabel, 1, 0);
                                    otherInfoStackLayout.Add(processingGrid);

                                    // These two converters are fetched once per row and reused by
                                    // several bindings in that same row. Each is null if its key
                                    // is not registered.
                                    var invertedBoolConverter = (Microsoft.Maui.Controls.IValueConverter)GetResource("InvertedBoolConverter");
                                    var isStringNotNullOrWhiteSpaceConverter = (Microsoft.Maui.Controls.IValueConverter)GetResource("IsStringNotNullOrWhiteSpaceConverter");

                                    // Invalid banner layout: a 21-unit icon column, a star text
                                    // column and a 50-unit column for the cross icon, over two
                                    // auto-height rows. Its left margin of 10 matches the
                                    // processing banner's left margin.
                                    var invalidGrid = new Grid
                                                       {
                                                           ColumnDefinitions =
                                                           {
                                                               new ColumnDefinition(21),
                                                               new ColumnDefinition(GridLength.Star),
                                                               new ColumnDefinition(50)
                                                           },
                                                           RowDefinitions =
                                                           {
                                                               new RowDefinition { Height = GridLength.Auto },
                                                               new RowDefinition { Height = GridLength.Auto },
                                                           },
                                                           Margin = new Thickness(10, 12, 0, 12)
                                                       };
                                    // Visibility is the item's IsValid passed through the
                                    // InvertedBoolConverter resource, so this banner's state is
                                    // driven by validity alone, independent of IsProcessing.
                                    invalidGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.IsValid),
                                                                                                         converter: invertedBoolConverter));

                                    // The warning icon is a font glyph drawn in a label, fixed at
                                    // 24 units wide and colored with the Red resource. It occupies
                                    // row 0, column 0.
                                    var validityImage = new Label
                                                        {
                                                            Style = (Style)GetResource("ListItemIconLabelStyle"),
                                                            Text = FontAwesomeIcons.EXCLAMATION_CIRCLE,
                                                            WidthRequest = 24,
                                                            VerticalOptions = LayoutOptions.Center,
                                                            TextColor = (Color)GetResource("Red")
                                                        };
                                    invalidGrid.Add(validityImage, 0, 0);

                                    // In this banner the barcode is shown as a title in row 0
                                    // beside the warning icon.
                                    var barcodeLabel = new Label
                                                       {
                                                           Style = (Style)GetResource("ListItemTitleLabelStyle")
                                                       };
                                    barcodeLabel.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.Barcode)));
                                    invalidGrid.Add(barcodeLabel, 1, 0);

                                    // The status message takes row 1 and spans columns 0 and 1, so
                                    // it can wrap under both the icon and the barcode. It stays
                                    // out of the 50-unit cross column.
                                    var statusLabel = new Label
                                                      {
                                                          Style = (Style)GetResource("ListItemStrongInfoLabelStyle"),
                                                          LineBreakMode = LineBreakMode.WordWrap,
                                                          Margin = new Thickness(0, 6, 0, 0)
                                                      };
                                    statusLabel.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.StatusMessage)));
                                    invalidGrid.Add(statusLabel, 0, 1);
                                    Grid.SetColumnSpan(statusLabel, 2);

                                    // The duplicate-casings marker shares column 1 with the
                                    // barcode label and spans both rows. End alignment pushes it
                                    // to the right edge of that column.
                                    var duplicateCasingsIndicator = new Label
                                    {
                                        Style = (Style)GetResource("ListItemStrongInfoLabelStyle"),
                                        TextTransform = TextTransform.Uppercase,
                                        HorizontalOptions = LayoutOptions.End,
                                        VerticalOptions = LayoutOptions.Center,
                                        LineBreakMode = LineBreakMode.WordWrap
                                    };
                                    // Its text is ResolveLabel from the ancestor summary view
                                    // model, shown uppercase because of TextTransform. Its
                                    // visibility comes from the row item's
                                    // ContainsDuplicateCasings.
                                    duplicateCasingsIndicator.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckInternalTransferSummaryViewModel.ResolveLabel),
                                                                                                         source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(LoadTruckInternalTransferSummaryViewModel))));
                                    // SetAppThemeColor takes the light-theme value first and the
                                    // dark-theme value second: Red in light mode, Pink in dark
                                    // mode.
                                    duplicateCasingsIndicator.SetAppThemeColor(Label.TextColorProperty, (Color)GetResource("Red"), (Color)GetResource("Pink"));
                                    duplicateCasingsIndicator.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.ContainsDuplicateCasings)));
                                    invalidGrid.Add(duplicateCasingsIndicator, 1, 0);
                                    Grid.SetRowSpan(duplicateCasingsIndicator, 2);

                                    // The cross icon sits in the 50-unit third column, spanning
                                    // both rows and centered in that area.
                                    var invalidIconLabel = new Label
                                                           {
                                                               Style = (Style)GetResource("LargeIconLabelStyle"),
                                                               Text = FontAwesomeIcons.TIMES,
                                                               VerticalOptions = LayoutOptions.Center,
                                                               HorizontalOptions = LayoutOptions.Center
                                                           };
                                    invalidGrid.Add(invalidIconLabel, 2, 0);
                                    Grid.SetRowSpan(invalidIconLabel, 2);
                                    otherInfoStackLayout.Add(invalidGrid);

                                    // Details block: six columns over six rows. Rows 0 and 5 are
                                    // fixed 10-unit spacers that act as top and bottom padding,
                                    // and rows 1 to 4 hold content. Row 1 carries, by column, the
                                    // rejected indicator, scanned check, barcode with wheel icon,
                                    // item code, line number and options button. Rows 2 to 4 hold
                                    // the tire description, the requested pattern and width, and
                                    // the repair text, each spanning columns 1 through 4. Only
                                    // column 2 is star-sized, so it gets whatever width the auto
                                    // columns leave.
                                    var detailsGrid = new Grid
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
                                                              new RowDefinition(10),
                                                              new RowDefinition(GridLength.Auto),
                                                              new RowDefinition(GridLength.Auto),
                                                              new RowDefinition(GridLength.Auto),
                                                              new RowDefinition(GridLength.Auto),
                                                              new RowDefinition(10)
                                                          },
                                                          HorizontalOptions = LayoutOptions.Fill
                                                      };
                                    detailsGrid.SetBinding(VisualElement.BackgroundColorProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.BackgroundColor)));
                                    // Visibility feeds two values to the AllAreTrueConverter
                                    // resource, in this order: IsProcessing through
                                    // InvertedBoolConverter, then IsValid unchanged. The converter
                                    // receives its values in the order the inner bindings are
                                    // listed.
                                    detailsGrid.SetBinding(VisualElement.IsVisibleProperty, new MultiBinding
                                                                                            {
                                                                                                Converter =
                                                                                                   (Microsoft.Maui.Controls.IMultiValueConverter)GetResource("AllAreTrueConverter"),
                                                                                                Bindings =
                                                                                                {
                                                                                                    new Binding(nameof(LoadTruckBarcodeListItemViewModel.IsProcessing),
                                                                                                                converter: invertedBoolConverter),
                                                                                                    new Binding(nameof(LoadTruckBarcodeListItemViewModel.IsValid))
                                                                                                }
                                                                                            });

                                    // The rejected indicator spans content rows 1 to 4 in column
                                    // 0, giving a marker the full height of the details content at
                                    // the left edge. Its state comes from the item's IsRejected.
                                    var rejectedIndicator = new Retread.Mobile.Controls.RejectedIndicator
                                                            {
                                                                Margin = new Thickness(0, 0, 10, 0),
                                                                HorizontalOptions = LayoutOptions.Start,
                                                                VerticalOptions = LayoutOptions.FillAndExpand
                                                            };
                                    rejectedIndicator.SetBinding(Retread.Mobile.Controls.RejectedIndicator.IsRejectedProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.IsRejected)));
                                    detailsGrid.Add(rejectedIndicator, 0, 1);
                                    Grid.SetRowSpan(rejectedIndicator, 4);

                                    // A green check in column 1, row 1, visible only when the
                                    // item's IsScanned is true.
                                    var scannedIconLabel = new Label
                                                           {
                                                               Text = FontAwesomeIcons.CHECK_CIRCLE,
                                                               Style = (Style)GetResource("IconLabelStyle"),
                                                               HorizontalOptions = LayoutOptions.Start,
                                                               VerticalOptions = LayoutOptions.Center,
                                                               TextColor = (Color)GetResource("Green"),
                                                               Margin = new Thickness(0, 0, 5, 0)
                                                           };
                                    scannedIconLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.IsScanned)));
                                    detailsGrid.Add(scannedIconLabel, 1, 1);

                                    // The barcode and the mounted-wheel icon share one grid cell
                                    // through a horizontal stack, so the icon sits directly after
                                    // the barcode text.
                                    var barcodeInfoHSL = new HorizontalStackLayout();

                                    // Tail truncation keeps a long barcode on one line within the
                                    // star column.
                                    var barcodeInfoLabel = new Label
                                                           {
                                                               Style = (Style)GetResource("ListItemTitleLabelStyle"),
                                                               LineBreakMode = LineBreakMode.TailTruncation,
                                                               HorizontalOptions = LayoutOptions.Start,
                                                               VerticalOptions = LayoutOptions.Center
                                                           };
                                    barcodeInfoLabel.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.Barcode)));
                                    barcodeInfoHSL.Add(barcodeInfoLabel);

                                    // The wheel icon is a 24-unit-wide glyph with an 8-unit left
                                    // gap from the barcode.
                                    var mountedWheelInfoLabel = new Label
                                                                {
                                                                    Style = (Style)GetResource("ListItemIconLabelStyle"),
                                                                    Margin = new Thickness(8, 0, 0, 0),
                                                                    Text = FontAwesomeIcons.WHEEL,
                                                                    WidthRequest = 24,
                                                                    VerticalOptions = LayoutOptions.Center,
                                                                    HorizontalOptions = LayoutOptions.Start
                                                                };
                                    Grid.SetColumn(mountedWheelInfoLabel, 2);
                                    // The icon shows only when the item's IsMountedWheelVisible is
                                    // true.
                                    mountedWheelInfoLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.IsMountedWheelVisible)));
                                    barcodeInfoHSL.Add(mountedWheelInfoLabel);
                                    detailsGrid.Add(barcodeInfoHSL, 2, 1);

                                    // The item code sits in auto column 3. Its 20-unit right
                                    // margin separates it from the line number.
                                    var itemCodeInfoLabel = new Label
                                                            {
                                                                Style = (Style)GetResource("ListItemTitleLabelStyle"),
                                                                LineBreakMode = LineBreakMode.TailTruncation,
                                                                Margin = new Thickness(0, 0, 20, 0),
                                                                HorizontalOptions = LayoutOptions.StartAndExpand
                                                            };
                                    itemCodeInfoLabel.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.ItemCode)));
                                    detailsGrid.Add(itemCodeInfoLabel, 3, 1);

                                    var lineNumberLabel = new Label
                                                          {
                                                              Style = (Style)GetResource("ListItemLabelStyle"),
                                                              LineBreakMode = LineBreakMode.WordWrap,
                                                              Margin = new Thickness(0, 0, 20, 0),
                                                              HorizontalOptions = LayoutOptions.StartAndExpand
                                                          };
                                    // For a numeric LineNumber, the "{0:000}" format pads to at
                                    // least three digits: 7 shows as "007", 42 as "042", and 1234
                                    // stays "1234".
                                    lineNumberLabel.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.LineNumber), stringFormat: "{0:000}"));
                                    detailsGrid.Add(lineNumberLabel, 4, 1);

                                    // The tire size, brand and series text goes in row 2. Word
                                    // wrap lets it use several lines across the span of columns 1
                                    // to 4.
                                    var tireSizeBrandSeriesLabel = new Label
                                                        {
                                                            Style = (Style)GetResource("ListItemStrongLabelStyle"),
                                                            LineBreakMode = LineBreakMode.WordWrap,
                                                            HorizontalOptions = LayoutOptions.StartAndExpand
                                                        };
                                    tireSizeBrandSeriesLabel.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.TireSizeBrandSeries)));
                                    detailsGrid.Add(tireSizeBrandSeriesLabel, 1, 2);
                                    // A span of 4 starting at column 1 covers columns 1 to 4,
                                    // stopping short of the options-button column.
                                    Grid.SetColumnSpan(tireSizeBrandSeriesLabel, 4);

                                    // The requested pattern and PCT width sit side by side with 10
                                    // units between them, inside one row-3 cell.
                                    var requestedPatternPctInfoHSL = new HorizontalStackLayout
                                    {
                                        HorizontalOptions = LayoutOptions.StartAndExpand,
                                        Spacing = 10
                                    };

                                    // The stack's visibility passes both RequestedPattern and
                                    // RequestedPCTWidth through
                                    // IsStringNotNullOrWhiteSpaceConverter. It then combines the
                                    // two results with the AnyAreTrueConverter resource, so it
                                    // depends on both fields rather than just one.
                                    var requestedPatternVisibleBinding = new MultiBinding
                                                                    {
                                                                        Converter =
                                                                           (Microsoft.Maui.Controls.IMultiValueConverter)GetResource("AnyAreTrueConverter"),
                                                                        Bindings =
                                                                        {
                                                                            new Binding(nameof(LoadTruckBarcodeListItemViewModel.RequestedPattern),
                                                                                        converter: isStringNotNullOrWhiteSpaceConverter),
                                                                            new Binding(nameof(LoadTruckBarcodeListItemViewModel.RequestedPCTWidth),
                                                                                        converter: isStringNotNullOrWhiteSpaceConverter)
                                                                        }
                                                                    };
                                    requestedPatternPctInfoHSL.SetBinding(VisualElement.IsVisibleProperty, requestedPatternVisibleBinding);

                                    var requestedPatternLabel = new Label
                                                                {
                                                                    Style = (Style)GetResource("ListItemStrongInfoLabelStyle"),
                                                                    LineBreakMode = LineBreakMode.TailTruncation
                                                                };
                                    // The two labels are bound to the same properties the
                                    // visibility check reads, so the stack's visibility tracks
                                    // exactly what it would display.
                                    requestedPatternLabel.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.RequestedPattern)));
                                    requestedPatternPctInfoHSL.Add(requestedPatternLabel);

                                    var requestedPatternPctLabel = new Label
                                                                   {
                                                                       Style = (Style)GetResource("ListItemStrongInfoLabelStyle"),
                                                                       LineBreakMode = LineBreakMode.TailTruncation
                                                                   };
                                    requestedPatternPctLabel.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.RequestedPCTWidth)));
                                    requestedPatternPctInfoHSL.Add(requestedPatternPctLabel);

                                    detailsGrid.Add(requestedPatternPctInfoHSL, 1, 3);
                                    Grid.SetColumnSpan(requestedPatternPctInfoHSL, 4);

                                    // The repair label goes in row 4 with a 6-unit top gap from
                                    // the line above.
                                    var repairLabel = new Label
                                                      {
                                                          Style = (Style)GetResource("ListItemStrongInfoLabelStyle"),
                                                          Margin = new Thickness(0, 6, 0, 0)
                                                      };
                                    repairLabel.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.RepairTypeText)));
                                    // RepairTypeText is bound twice: directly as the text, and
                                    // through IsStringNotNullOrWhiteSpaceConverter for visibility.
                                    repairLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.RepairTypeText),
                                                                                                        converter: isStringNotNullOrWhiteSpaceConverter));
                                    detailsGrid.Add(repairLabel, 1, 4);
                                    Grid.SetColumnSpan(repairLabel, 4);

                                    // The options button fills column 5 across content rows 1 to 4
                                    // and draws a vertical-ellipsis glyph as its text.
                                    var ellipsisButtonView = new Button
                                                             {
                                                                 Style = (Style)GetResource("ListItemEllipsisButtonStyle"),
                                                                 Margin = new Thickness(0, 0, 15, 0),
                                                                 Padding = new Thickness(3),
                                                                 HorizontalOptions = LayoutOptions.Fill,
                                                                 VerticalOptions = LayoutOptions.Fill,
                                                                 Text = FontAwesomeIcons.VERTICAL_ELLIPSIS
                                                             };
                                    // The toolkit behavior turns the button's Clicked event into a
                                    // command call. EventName is matched as a plain string, so it
                                    // must be the exact event name.
                                    var behavior = new CommunityToolkit.Maui.Behaviors.EventToCommandBehavior
                                    {
                                        EventName = "Clicked"
                                    };
                                    // The command binding uses this page as its Source and walks
                                    // BindingContext.ShowCasingOptionsCommand. This reaches the
                                    // page's view model rather than the row item, and the path
                                    // follows the page if its BindingContext is replaced.
                                    behavior.SetBinding(CommunityToolkit.Maui.Behaviors.EventToCommandBehavior.CommandProperty, new Binding
                                    {
                                        Source = this,
                                        Path = "BindingContext.ShowCasingOptionsCommand"
                                    });
                                    // The "." path passes the behavior's own binding context,
                                    // taken from the button it is attached to, as the command
                                    // parameter. That is the row's item, so the command receives
                                    // the casing that was tapped.
                                    behavior.SetBinding(CommunityToolkit.Maui.Behaviors.EventToCommandBehavior.CommandParameterProperty, new Binding("."));
                                    ellipsisButtonView.Behaviors.Add(behavior);

                                    detailsGrid.Add(ellipsisButtonView, 5, 1);
                                    Grid.SetRowSpan(ellipsisButtonView, 4);
                                    otherInfoStackLayout.Add(detailsGrid);

                                    // A one-unit-high separator closes each row: Gray2 in the
                                    // light theme, LightBlue in the dark theme.
                                    var separatorBoxView = new BoxView
                                                           {
                                                               HeightRequest = 1,
                                                               HorizontalOptions = LayoutOptions.Fill
                                                           };
                                    separatorBoxView.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)GetResource("Gray2"), (Color)GetResource("LightBlue"));
                                    otherInfoStackLayout.Add(separatorBoxView);
                                    // The fully built stack becomes the cell's content, and the
                                    // cell is returned to the list for this row.
                                    viewCell.View = otherInfoStackLayout;

                                    return viewCell;
                                });
    }
}
