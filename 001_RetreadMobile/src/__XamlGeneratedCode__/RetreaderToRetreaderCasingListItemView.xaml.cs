using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Converters;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;

namespace __XamlGeneratedCode__
{
    public partial class __Type2D57F188484472F9 : ResourceDictionary
    {
        private sealed partial class bj
        {
            internal object LoadDataTemplate()
            {
                var cell = new AlternatingColorViewCell();
                // Each cell gets its own name scope, so names used inside one row do not clash
                // with other rows.
                Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(cell, new Microsoft.Maui.Controls.Internals.NameScope());

                var itemLayout = new VerticalStackLayout
                {
                    HorizontalOptions = LayoutOptions.Fill
                };
                // The whole row takes its colour from the item's BackgroundColor, so the item
                // decides the shading.
                itemLayout.SetBinding(VisualElement.BackgroundColorProperty, new Binding("BackgroundColor"));

                // Processing row
                var processingGrid = new Grid
                {
                    Margin = new Thickness(10, 16, 20, 17),
                    ColumnDefinitions = new ColumnDefinitionCollection(
                        new ColumnDefinition(new GridLength(20)),
                        new ColumnDefinition(GridLength.Star))
                };
                // This row depends only on IsProcessing. The details block hides itself for the
                // same flag, so the two replace each other.
                processingGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsProcessing"));

                var processingIndicator = new ActivityIndicator
                {
                    Style = (Style)FindStaticResource("ListItemProcessingIndicatorStyle"),
                    IsRunning = true
                };
                Grid.SetColumn(processingIndicator, 0);
                processingGrid.Children.Add(processingIndicator);

                // The barcode and processing text are combined into a single label as spans, for
                // example "barcode - processing text", all in bold.
                var barcodeSpan = new Span { FontAttributes = FontAttributes.Bold };
                barcodeSpan.SetBinding(Span.TextProperty, new Binding("Barcode"));
                var separatorSpan = new Span { Text = " - ", FontAttributes = FontAttributes.Bold };
                var processingSpan = new Span { FontAttributes = FontAttributes.Bold };
                processingSpan.SetBinding(Span.TextProperty, new Binding("ProcessingLabel"));
                var processingText = new FormattedString();
                processingText.Spans.Add(barcodeSpan);
                processingText.Spans.Add(separatorSpan);
                processingText.Spans.Add(processingSpan);

                var processingLabel = new Label
                {
                    Margin = new Thickness(10, 0, 0, 0),
                    VerticalOptions = LayoutOptions.Center,
                    Style = (Style)FindStaticResource("ListItemStrongLabelStyle"),
                    FormattedText = processingText
                };
                Grid.SetColumn(processingLabel, 1);
                processingGrid.Children.Add(processingLabel);
                itemLayout.Children.Add(processingGrid);

                // Invalid casing row
                var invalidGrid = new Grid
                {
                    Margin = new Thickness(10, 12, 0, 12),
                    ColumnDefinitions = new ColumnDefinitionCollection(
                        new ColumnDefinition(new GridLength(21)),
                        new ColumnDefinition(GridLength.Star),
                        new ColumnDefinition(new GridLength(50))),
                    RowDefinitions = new RowDefinitionCollection(
                        new RowDefinition(GridLength.Auto),
                        new RowDefinition(GridLength.Auto))
                };
                // The invalid row shows whenever IsValid is false. It does not look at
                // IsProcessing.
                invalidGrid.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("IsValid", converter: (IValueConverter)FindStaticResource("InvertedBoolConverter")));

                // The fixed width keeps the icon inside the 21-unit first column, so the barcode
                // text lines up from row to row.
                var warningIconLabel = new Label
                {
                    Text = "\uF06A",
                    WidthRequest = 24d,
                    VerticalOptions = LayoutOptions.Center,
                    Style = (Style)FindStaticResource("ListItemIconLabelStyle"),
                    TextColor = (Color)FindStaticResource("Red")
                };
                Grid.SetRow(warningIconLabel, 0);
                Grid.SetColumn(warningIconLabel, 0);
                invalidGrid.Children.Add(warningIconLabel);

                var invalidBarcodeLabel = new Label
                {
                    Style = (Style)FindStaticResource("ListItemTitleLabelStyle")
                };
                Grid.SetRow(invalidBarcodeLabel, 0);
                Grid.SetColumn(invalidBarcodeLabel, 1);
                invalidBarcodeLabel.SetBinding(Label.TextProperty, new Binding("Barcode"));
                invalidGrid.Children.Add(invalidBarcodeLabel);

                var statusMessageLabel = new Label
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    Margin = new Thickness(0, 6, 0, 0),
                    Style = (Style)FindStaticResource("ListItemStrongInfoLabelStyle")
                };
                Grid.SetRow(statusMessageLabel, 1);
                Grid.SetColumn(statusMessageLabel, 0);
                // The status message spans the icon and barcode columns in the second row, so long
                // text wraps across nearly the full width, leaving only the 50-unit last column.
                Grid.SetColumnSpan(statusMessageLabel, 2);
                statusMessageLabel.SetBinding(Label.TextProperty, new Binding("StatusMessage"));
                invalidGrid.Children.Add(statusMessageLabel);

                var resolveLabel = new Label
                {
                    TextTransform = TextTransform.Uppercase,
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    LineBreakMode = LineBreakMode.WordWrap,
                    Style = (Style)FindStaticResource("ListItemStrongInfoLabelStyle")
                };
                Grid.SetRow(resolveLabel, 0);
                Grid.SetColumn(resolveLabel, 1);
                // The resolve text spans both rows and is end-aligned in column 1, so it sits
                // beside the barcode and status message rather than below them.
                Grid.SetRowSpan(resolveLabel, 2);
                resolveLabel.SetBinding(Label.TextProperty, new Binding("ResolveLabel"));
                // The first colour is for the light theme and the second for the dark theme.
                resolveLabel.SetAppThemeColor(Label.TextColorProperty,
                    (Color)FindStaticResource("Red"),
                    (Color)FindStaticResource("Pink"));
                resolveLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsResolveLabelVisible"));
                invalidGrid.Children.Add(resolveLabel);

                var closeIconLabel = new Label
                {
                    Text = "\uF00D",
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    Style = (Style)FindStaticResource("LargeIconLabelStyle")
                };
                Grid.SetRow(closeIconLabel, 0);
                Grid.SetColumn(closeIconLabel, 2);
                Grid.SetRowSpan(closeIconLabel, 2);
                // The close icon and the resolve text are opposites: when the resolve hint shows,
                // the icon in column 2 hides.
                closeIconLabel.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("IsResolveLabelVisible", converter: new InvertedBoolConverter()));
                invalidGrid.Children.Add(closeIconLabel);
                itemLayout.Children.Add(invalidGrid);

                // Casing details
                var mainContainer = new Grid
                {
                    Padding = new Thickness(20, 11, 14, 11),
                    RowSpacing = 0d,
                    ColumnSpacing = 10d,
                    ColumnDefinitions = new ColumnDefinitionCollection(
                        new ColumnDefinition(GridLength.Star),
                        new ColumnDefinition(GridLength.Auto),
                        new ColumnDefinition(GridLength.Auto)),
                    RowDefinitions = new RowDefinitionCollection(
                        new RowDefinition(GridLength.Auto),
                        new RowDefinition(GridLength.Auto),
                        new RowDefinition(GridLength.Auto),
                        new RowDefinition(GridLength.Auto),
                        new RowDefinition(GridLength.Auto),
                        new RowDefinition(GridLength.Auto))
                };
                // The details block binds the same BackgroundColor as the outer layout, so it
                // matches the row's colour.
                mainContainer.SetBinding(VisualElement.BackgroundColorProperty, new Binding("BackgroundColor"));
                // The details block shows only when the item is not processing and is valid, so it
                // never appears together with the invalid-casing row, which needs IsValid to be
                // false.
                mainContainer.SetBinding(VisualElement.IsVisibleProperty, new MultiBinding
                {
                    Converter = (IMultiValueConverter)FindStaticResource("AllAreTrueConverter"),
                    Bindings =
                    {
                        new Binding("IsProcessing", converter: (IValueConverter)FindStaticResource("InvertedBoolConverter")),
                        new Binding("IsValid")
                    }
                });

                var barcodeLabel = new Label
                {
                    Style = (Style)FindStaticResource("ListItemTitleLabelStyle")
                };
                Grid.SetRow(barcodeLabel, 0);
                Grid.SetColumn(barcodeLabel, 0);
                barcodeLabel.SetBinding(Label.TextProperty, new Binding("Barcode"));
                mainContainer.Children.Add(barcodeLabel);

                // The item code and line number share grid column 1 of the details block,
                // end-aligned with 30 units between them.
                var codesGrid = new Grid
                {
                    HorizontalOptions = LayoutOptions.End,
                    ColumnSpacing = 30d,
                    ColumnDefinitions = new ColumnDefinitionCollection(
                        new ColumnDefinition(GridLength.Star),
                        new ColumnDefinition(GridLength.Star))
                };
                Grid.SetRow(codesGrid, 0);
                Grid.SetColumn(codesGrid, 1);

                var itemCodeLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    Style = (Style)FindStaticResource("ListItemTitleLabelStyle")
                };
                Grid.SetColumn(itemCodeLabel, 0);
                // For numbers, "000" pads to at least three digits: 7 shows as "007" and 1234
                // stays "1234". A string value is shown unpadded.
                itemCodeLabel.SetBinding(Label.TextProperty, new Binding("ItemCode", stringFormat: "{0:000}"));
                codesGrid.Children.Add(itemCodeLabel);

                var lineNumberLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Center,
                    Style = (Style)FindStaticResource("ListItemInfoLabelStyle")
                };
                Grid.SetColumn(lineNumberLabel, 1);
                // Line numbers use the same three-digit padding as the item code, so 12 shows as
                // "012".
                lineNumberLabel.SetBinding(Label.TextProperty, new Binding("LineNumber", stringFormat: "{0:000}"));
                codesGrid.Children.Add(lineNumberLabel);
                mainContainer.Children.Add(codesGrid);

                // Long locations stop at two lines with a trailing ellipsis, which keeps row
                // heights bounded.
                var accountLocationLabel = new Label
                {
                    MaxLines = 2,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    Style = (Style)FindStaticResource("ListItemLabelStyle")
                };
                Grid.SetRow(accountLocationLabel, 1);
                Grid.SetColumn(accountLocationLabel, 0);
                accountLocationLabel.SetBinding(Label.TextProperty, new Binding("AccountLocation"));
                accountLocationLabel.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("AccountLocation", converter: (IValueConverter)FindStaticResource("IsStringNotNullOrWhiteSpaceConverter")));
                mainContainer.Children.Add(accountLocationLabel);

                var tireSizeLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Style = (Style)FindStaticResource("ListItemStrongLabelStyle"),
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                Grid.SetRow(tireSizeLabel, 2);
                Grid.SetColumn(tireSizeLabel, 0);
                tireSizeLabel.SetBinding(Label.TextProperty, new Binding("TireSize"));
                // An empty size hides the label, so its auto row collapses.
                tireSizeLabel.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("TireSize", converter: (IValueConverter)FindStaticResource("IsStringNotNullOrWhiteSpaceConverter")));
                mainContainer.Children.Add(tireSizeLabel);

                var tireBrandLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Style = (Style)FindStaticResource("ListItemStrongInfoLabelStyle")
                };
                Grid.SetRow(tireBrandLabel, 3);
                Grid.SetColumn(tireBrandLabel, 0);
                tireBrandLabel.SetBinding(Label.TextProperty, new Binding("TireBrand"));
                // A blank brand hides the label, and its auto row collapses in the same way.
                tireBrandLabel.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("TireBrand", converter: (IValueConverter)FindStaticResource("IsStringNotNullOrWhiteSpaceConverter")));
                mainContainer.Children.Add(tireBrandLabel);

                var treadDesignLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Style = (Style)FindStaticResource("ListItemLabelStyle")
                };
                Grid.SetRow(treadDesignLabel, 4);
                Grid.SetColumn(treadDesignLabel, 0);
                treadDesignLabel.SetBinding(Label.TextProperty, new Binding("TreadDesign"));
                // Tread design and repair type share row 4, column 0. Both need
                // IsFinishedGoodExport, and one needs TreadDesign to have text while the other
                // needs it null or blank, so at most one of them shows in that cell.
                treadDesignLabel.SetBinding(VisualElement.IsVisibleProperty, new MultiBinding
                {
                    Converter = (IMultiValueConverter)FindStaticResource("AllAreTrueConverter"),
                    Bindings =
                    {
                        new Binding("TreadDesign", converter: (IValueConverter)FindStaticResource("IsStringNotNullOrWhiteSpaceConverter")),
                        new Binding("IsFinishedGoodExport")
                    }
                });
                mainContainer.Children.Add(treadDesignLabel);

                var repairTypeLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Style = (Style)FindStaticResource("ListItemLabelStyle")
                };
                Grid.SetRow(repairTypeLabel, 4);
                Grid.SetColumn(repairTypeLabel, 0);
                repairTypeLabel.SetBinding(Label.TextProperty, new Binding("RepairTypeText"));
                // This is the mirror of the tread design check: it uses
                // IsStringNullOrWhiteSpaceConverter, so repair text takes the slot only when there
                // is no tread design. Changing either converter can make both labels draw over
                // each other.
                repairTypeLabel.SetBinding(VisualElement.IsVisibleProperty, new MultiBinding
                {
                    Converter = (IMultiValueConverter)FindStaticResource("AllAreTrueConverter"),
                    Bindings =
                    {
                        new Binding("TreadDesign", converter: (IValueConverter)FindStaticResource("IsStringNullOrWhiteSpaceConverter")),
                        new Binding("IsFinishedGoodExport")
                    }
                });
                mainContainer.Children.Add(repairTypeLabel);

                var finishedGoodCodeLabel = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Style = (Style)FindStaticResource("ListItemLabelStyle"),
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                Grid.SetRow(finishedGoodCodeLabel, 5);
                Grid.SetColumn(finishedGoodCodeLabel, 0);
                finishedGoodCodeLabel.SetBinding(Label.TextProperty, new Binding("FinishedGoodItemTwoOrThreePartCode"));
                // The finished good code shows only for finished good exports that have a
                // non-blank code, so row 5 collapses to nothing otherwise.
                finishedGoodCodeLabel.SetBinding(VisualElement.IsVisibleProperty, new MultiBinding
                {
                    Converter = (IMultiValueConverter)FindStaticResource("AllAreTrueConverter"),
                    Bindings =
                    {
                        new Binding("FinishedGoodItemTwoOrThreePartCode", converter: (IValueConverter)FindStaticResource("IsStringNotNullOrWhiteSpaceConverter")),
                        new Binding("IsFinishedGoodExport")
                    }
                });
                mainContainer.Children.Add(finishedGoodCodeLabel);

                var optionsButton = new Button
                {
                    Margin = new Thickness(12, 0, 0, 0),
                    Padding = new Thickness(3),
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Fill,
                    Style = (Style)FindStaticResource("ListItemEllipsisButtonStyle"),
                    Text = "\uF142"
                };
                Grid.SetRow(optionsButton, 0);
                Grid.SetColumn(optionsButton, 2);
                // The span of 6 matches the six row definitions, so the button runs the full
                // height of the details block. If rows are added, raise this too.
                Grid.SetRowSpan(optionsButton, 6);

                var optionsBehavior = new EventToCommandBehavior
                {
                    EventName = "Clicked"
                };
                // The command is resolved against the row's binding context, so each item must
                // expose ShowItemOptionsCommand itself.
                optionsBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("ShowItemOptionsCommand"));
                // "." passes the row's own binding context as the parameter, so the command knows
                // which casing was tapped.
                optionsBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding("."));
                optionsButton.Behaviors.Add(optionsBehavior);
                mainContainer.Children.Add(optionsButton);
                itemLayout.Children.Add(mainContainer);

                // Separator
                var separator = new BoxView
                {
                    HeightRequest = 1d,
                    HorizontalOptions = LayoutOptions.Fill
                };
                // The separator colour also follows the app theme: Gray2 in light mode and
                // LightBlue in dark mode.
                separator.SetAppThemeColor(VisualElement.BackgroundColorProperty,
                    (Color)FindStaticResource("Gray2"),
                    (Color)FindStaticResource("LightBlue"));
                itemLayout.Children.Add(separator);

                // The layout is attached to the cell only after all its children are added, and
                // the finished cell is returned for each list item.
                cell.View = itemLayout;
                return cell;
            }

            /// <summary>
            /// Looks a key up in the enclosing parents in order, then in the application resources.
            /// The first match wins, so a key defined closer to the list hides an application-wide
            /// one.
            /// </summary>
            private object FindStaticResource(string key)
            {
                foreach (object parent in parentValues)
                {
                    if (parent is ResourceDictionary dictionary && dictionary.TryGetValue(key, out object dictionaryValue))
                    {
                        return dictionaryValue;
                    }

                    // IsResourcesCreated is checked first, so providers that have no resource
                    // dictionary are skipped instead of being asked for one.
                    if (parent is IResourcesProvider provider && provider.IsResourcesCreated && provider.Resources.TryGetValue(key, out object providerValue))
                    {
                        return providerValue;
                    }
                }

                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object applicationValue))
                {
                    return applicationValue;
                }

                // A missing key throws while the row is being built, so renaming a style, colour
                // or converter key breaks every row of this list at once.
                throw new System.Collections.Generic.KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
