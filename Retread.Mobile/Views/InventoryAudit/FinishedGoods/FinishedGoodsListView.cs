/*
 * Builds the row layout for the finished-goods audit list in code rather than XAML. Each call to
 * LoadDataTemplate creates a new AlternatingColorViewCell holding a vertical stack: a processing
 * row, an invalid-item row and a details row, whose visibility is bound to the row item's
 * IsProcessing and IsValid flags, followed by a divider. Styles, colors and converters are looked
 * up by key through FindResource. FindResource searches the elements in parentValues first and
 * then the application resources. parentValues must be assigned before LoadDataTemplate runs,
 * because it also supplies the owning FinishedGoodsListView that the options button binds its
 * command through.
 */
using System.Linq;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Converters;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.FinishedGoods;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.InventoryAudit.FinishedGoods;

public partial class FinishedGoodsListView : BaseContentPage
{
    private sealed partial class ItemDataTemplate
    {
        /// <summary>
        /// Ordered chain of objects that FindResource searches and that LoadDataTemplate scans for
        /// the owning view. It is declared non-null with null!, so enumerating it before assignment
        /// throws instead of falling back to application resources.
        /// </summary>
        public object[] parentValues = null!;

        /// <summary>
        /// Each call builds a fresh control tree, so no controls are shared between rows. Bindings
        /// without an explicit source resolve against the row item the list assigns as the cell's
        /// binding context.
        /// </summary>
        internal object LoadDataTemplate()
        {
            // Kept only as the explicit binding source for the options command near the end. This
            // lets that command be read from the page's binding context instead of from the row
            // item.
            FinishedGoodsListView view = parentValues.OfType<FinishedGoodsListView>().FirstOrDefault();

            var cell = new AlternatingColorViewCell();

            var content = new VerticalStackLayout
            {
                HorizontalOptions = LayoutOptions.Fill,
            };
            // The whole stack takes its background from the row item's BackgroundColor property.
            // The details row binds the same property, so both stay in step when the item changes
            // it.
            content.SetBinding(VisualElement.BackgroundColorProperty, "BackgroundColor");

            // Row shown while the item is being processed
            var processingGrid = new Grid
            {
                Margin = new Thickness(10, 16, 20, 17),
                ColumnDefinitions =
                {
                    new ColumnDefinition(new GridLength(20)),
                    new ColumnDefinition(GridLength.Star),
                },
            };
            // This row is visible only while the item's IsProcessing is true. It is not tied to
            // IsValid, so it can appear alongside the invalid row.
            processingGrid.SetBinding(VisualElement.IsVisibleProperty, "IsProcessing");

            var processingIndicator = new ActivityIndicator
            {
                Style = FindResource<Style>("ListItemProcessingIndicatorStyle"),
                IsRunning = true,
            };
            // Column 0 is a fixed 20 units for the spinner. The label takes the remaining star
            // column.
            Grid.SetColumn(processingIndicator, 0);
            processingGrid.Children.Add(processingIndicator);

            var barcodeSpan = new Span { FontAttributes = FontAttributes.Bold };
            barcodeSpan.SetBinding(Span.TextProperty, "Barcode");
            var separatorSpan = new Span { Text = " - ", FontAttributes = FontAttributes.Bold };
            var processingLabelSpan = new Span { FontAttributes = FontAttributes.Bold };
            // The caption comes from the nearest ancestor whose binding context is a
            // FinishedGoodsListViewModel, not from the item. Every processing row therefore reads
            // as "<its own barcode> - <shared caption>".
            processingLabelSpan.SetBinding(Span.TextProperty, new Binding("ProcessingLabel",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(FinishedGoodsListViewModel))));

            var processingLabel = new Label
            {
                Margin = new Thickness(10, 0, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                Style = FindResource<Style>("ListItemStrongLabelStyle"),
                FormattedText = new FormattedString
                {
                    Spans = { barcodeSpan, separatorSpan, processingLabelSpan },
                },
            };
            Grid.SetColumn(processingLabel, 1);
            processingGrid.Children.Add(processingLabel);

            content.Children.Add(processingGrid);

            // Row shown when the item is not valid
            var invalidGrid = new Grid
            {
                Margin = new Thickness(10, 12, 0, 12),
                ColumnDefinitions =
                {
                    new ColumnDefinition(new GridLength(21)),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(new GridLength(50)),
                },
                RowDefinitions =
                {
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                },
            };
            // This row is shown when IsValid is false, through the inverting converter looked up
            // by key. Its layout has icon and barcode on row 0 and the status message on row 1.
            invalidGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsValid",
                converter: FindResource<IValueConverter>("InvertedBoolConverter")));

            var warningIconLabel = new Label
            {
                Text = FontAwesomeIcons.EXCLAMATION_CIRCLE,
                WidthRequest = 24,
                VerticalOptions = LayoutOptions.Center,
                Style = FindResource<Style>("ListItemIconLabelStyle"),
                TextColor = FindResource<Color>("Red"),
            };
            // The warning icon sits in the fixed 21-unit column 0 on the first row, beside the
            // barcode in column 1.
            Grid.SetRow(warningIconLabel, 0);
            Grid.SetColumn(warningIconLabel, 0);
            invalidGrid.Children.Add(warningIconLabel);

            var invalidBarcodeLabel = new Label
            {
                Style = FindResource<Style>("ListItemTitleLabelStyle"),
            };
            invalidBarcodeLabel.SetBinding(Label.TextProperty, "Barcode");
            Grid.SetRow(invalidBarcodeLabel, 0);
            Grid.SetColumn(invalidBarcodeLabel, 1);
            invalidGrid.Children.Add(invalidBarcodeLabel);

            var statusMessageLabel = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                Margin = new Thickness(0, 6, 0, 0),
                Style = FindResource<Style>("ListItemStrongInfoLabelStyle"),
            };
            // The status message spans columns 0 and 1 on the second row, so wrapped text runs
            // under the icon as well as the barcode.
            statusMessageLabel.SetBinding(Label.TextProperty, "StatusMessage");
            Grid.SetRow(statusMessageLabel, 1);
            Grid.SetColumn(statusMessageLabel, 0);
            Grid.SetColumnSpan(statusMessageLabel, 2);
            invalidGrid.Children.Add(statusMessageLabel);

            var resolveLabel = new Label
            {
                TextTransform = TextTransform.Uppercase,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                Style = FindResource<Style>("ListItemStrongInfoLabelStyle"),
            };
            // Like the processing caption, the resolve text is read from the ancestor view model,
            // so it is the same for every row. It sits in column 1 across both rows, end-aligned,
            // sharing space with the barcode and status message.
            resolveLabel.SetBinding(Label.TextProperty, new Binding("ResolveLabel",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(FinishedGoodsListViewModel))));
            // Red under the light theme and Pink under the dark theme.
            resolveLabel.SetAppThemeColor(Label.TextColorProperty, FindResource<Color>("Red"), FindResource<Color>("Pink"));
            // The resolve label and the close icon bind the same IsResolveLabelVisible flag, one
            // directly and one inverted. So exactly one of them is shown in an invalid row.
            resolveLabel.SetBinding(VisualElement.IsVisibleProperty, "IsResolveLabelVisible");
            Grid.SetRow(resolveLabel, 0);
            Grid.SetColumn(resolveLabel, 1);
            Grid.SetRowSpan(resolveLabel, 2);
            invalidGrid.Children.Add(resolveLabel);

            var closeIconLabel = new Label
            {
                Text = FontAwesomeIcons.TIMES,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Style = FindResource<Style>("LargeIconLabelStyle"),
            };
            // This inversion uses a new CommunityToolkit InvertedBoolConverter instance rather
            // than the resource looked up by key above. Both turn true into false.
            closeIconLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsResolveLabelVisible",
                converter: new InvertedBoolConverter()));
            Grid.SetRow(closeIconLabel, 0);
            // The close icon fills the fixed 50-unit column 2 across both rows.
            Grid.SetColumn(closeIconLabel, 2);
            Grid.SetRowSpan(closeIconLabel, 2);
            invalidGrid.Children.Add(closeIconLabel);

            content.Children.Add(invalidGrid);

            // Row shown for a processed, valid item
            var detailsGrid = new Grid
            {
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.Fill,
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Auto),
                },
                RowDefinitions =
                {
                    new RowDefinition(new GridLength(10)),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(new GridLength(10)),
                },
            };
            // Rows 0 and 4 are fixed 10-unit spacers, and rows 1 to 3 carry content. Columns run:
            // 0 rejected marker, 1 start of the tire and retread lines, 2 star-sized title, 3 item
            // code, 4 scan order, 5 options button.
            detailsGrid.SetBinding(VisualElement.BackgroundColorProperty, "BackgroundColor");
            // Visible only when every bound value is true. IsProcessing false and IsValid true
            // gives [true, true], so the row shows. If either item is processing or is invalid, a
            // false enters the list and the row hides.
            detailsGrid.SetBinding(VisualElement.IsVisibleProperty, new MultiBinding
            {
                Converter = FindResource<IMultiValueConverter>("AllAreTrueConverter"),
                Bindings =
                {
                    new Binding("IsProcessing", converter: FindResource<IValueConverter>("InvertedBoolConverter")),
                    new Binding("IsValid"),
                },
            });

            // With no column set, the marker stays in column 0. It spans content rows 1 to 3 so it
            // runs the full height of the text block.
            var rejectedIndicator = new RejectedIndicator
            {
                Margin = new Thickness(0, 0, 10, 0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            rejectedIndicator.SetBinding(RejectedIndicator.IsRejectedProperty, "IsRejected");
            Grid.SetRow(rejectedIndicator, 1);
            Grid.SetRowSpan(rejectedIndicator, 3);
            detailsGrid.Children.Add(rejectedIndicator);

            var titleStack = new HorizontalStackLayout
            {
                Spacing = 4,
            };
            // Barcode and grade share the star column of the first content row, 4 units apart.
            Grid.SetColumn(titleStack, 2);
            Grid.SetRow(titleStack, 1);

            var barcodeLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Style = FindResource<Style>("ListItemTitleLabelStyle"),
                LineBreakMode = LineBreakMode.TailTruncation,
            };
            barcodeLabel.SetBinding(Label.TextProperty, "Barcode");
            titleStack.Children.Add(barcodeLabel);

            // MinimumWidthRequest keeps a 24-unit slot for the grade so short or empty grades
            // don't shift the layout.
            var gradeLabel = new Label
            {
                MinimumWidthRequest = 24,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                Style = FindResource<Style>("ListItemTitleLabelStyle"),
            };
            gradeLabel.SetBinding(Label.TextProperty, "Grade");
            titleStack.Children.Add(gradeLabel);

            detailsGrid.Children.Add(titleStack);

            var itemCodeLabel = new Label
            {
                Margin = new Thickness(0, 0, 20, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = FindResource<Style>("ListItemTitleLabelStyle"),
                LineBreakMode = LineBreakMode.TailTruncation,
            };
            itemCodeLabel.SetBinding(Label.TextProperty, "ItemCode");
            Grid.SetColumn(itemCodeLabel, 3);
            Grid.SetRow(itemCodeLabel, 1);
            detailsGrid.Children.Add(itemCodeLabel);

            var scannedOrderLabel = new Label
            {
                Margin = new Thickness(0, 0, 20, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Style = FindResource<Style>("ListItemLabelStyle"),
                LineBreakMode = LineBreakMode.WordWrap,
            };
            // For an integer value, the format pads to at least three digits. 7 shows as "007", 42
            // as "042", and 1234 stays "1234".
            scannedOrderLabel.SetBinding(Label.TextProperty, new Binding("ScannedOrder", stringFormat: "{0:000}"));
            Grid.SetColumn(scannedOrderLabel, 4);
            Grid.SetRow(scannedOrderLabel, 1);
            detailsGrid.Children.Add(scannedOrderLabel);

            var tireStack = new HorizontalStackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Spacing = 10,
            };
            // Tire size, brand and pattern form the second content row. It starts at column 1 and
            // spans into the star column.
            Grid.SetRow(tireStack, 2);
            Grid.SetColumn(tireStack, 1);
            Grid.SetColumnSpan(tireStack, 2);

            var tireSizeLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = FindResource<Style>("ListItemStrongLabelStyle"),
                LineBreakMode = LineBreakMode.TailTruncation,
            };
            tireSizeLabel.SetBinding(Label.TextProperty, "TireSize");
            tireStack.Children.Add(tireSizeLabel);

            var tireBrandLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = FindResource<Style>("ListItemStrongLabelStyle"),
                LineBreakMode = LineBreakMode.TailTruncation,
            };
            tireBrandLabel.SetBinding(Label.TextProperty, "TireBrand");
            tireStack.Children.Add(tireBrandLabel);

            var tirePatternLabel = new Label
            {
                Style = FindResource<Style>("ListItemStrongLabelStyle"),
                LineBreakMode = LineBreakMode.TailTruncation,
            };
            tirePatternLabel.SetBinding(Label.TextProperty, "TirePattern");
            tireStack.Children.Add(tirePatternLabel);

            detailsGrid.Children.Add(tireStack);

            var retreadStack = new HorizontalStackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Spacing = 10,
            };
            // The retread stack is visible when RpoLabel is null or whitespace. The rpo label
            // below, bound to the opposite converter, is visible otherwise. Both occupy row 3
            // across columns 1 and 2, so one replaces the other: RpoLabel "" shows pattern and
            // width, while a non-blank RpoLabel shows that text.
            retreadStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("RpoLabel",
                converter: FindResource<IValueConverter>("IsStringNullOrWhiteSpaceConverter")));
            Grid.SetRow(retreadStack, 3);
            Grid.SetColumn(retreadStack, 1);
            Grid.SetColumnSpan(retreadStack, 2);

            var retreadPatternLabel = new Label
            {
                Style = FindResource<Style>("ListItemStrongInfoLabelStyle"),
                LineBreakMode = LineBreakMode.TailTruncation,
            };
            retreadPatternLabel.SetBinding(Label.TextProperty, "RetreadPattern");
            retreadStack.Children.Add(retreadPatternLabel);

            var retreadWidthLabel = new Label
            {
                Style = FindResource<Style>("ListItemStrongInfoLabelStyle"),
                LineBreakMode = LineBreakMode.TailTruncation,
            };
            retreadWidthLabel.SetBinding(Label.TextProperty, "RetreadWidth");
            retreadStack.Children.Add(retreadWidthLabel);

            detailsGrid.Children.Add(retreadStack);

            var rpoLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = FindResource<Style>("ListItemStrongInfoLabelStyle"),
                LineBreakMode = LineBreakMode.TailTruncation,
            };
            rpoLabel.SetBinding(Label.TextProperty, "RpoLabel");
            rpoLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("RpoLabel",
                converter: FindResource<IValueConverter>("IsStringNotNullOrWhiteSpaceConverter")));
            Grid.SetRow(rpoLabel, 3);
            Grid.SetColumn(rpoLabel, 1);
            Grid.SetColumnSpan(rpoLabel, 2);
            detailsGrid.Children.Add(rpoLabel);

            var optionsButton = new Button
            {
                Margin = new Thickness(0, 0, 15, 0),
                Padding = new Thickness(3),
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                Style = FindResource<Style>("ListItemEllipsisButtonStyle"),
                Text = FontAwesomeIcons.VERTICAL_ELLIPSIS,
            };
            // The options button fills column 5 over the three content rows, giving a tall tap
            // target.
            Grid.SetColumn(optionsButton, 5);
            Grid.SetRowSpan(optionsButton, 3);
            Grid.SetRow(optionsButton, 1);

            var optionsBehavior = new EventToCommandBehavior
            {
                EventName = "Clicked",
            };
            // The command is read from the page's BindingContext, so a single
            // ShowItemOptionsCommand serves every row. The "." binding passes the row item itself
            // as the parameter, telling the command which item was tapped.
            optionsBehavior.SetBinding(EventToCommandBehavior.CommandProperty,
                new Binding("BindingContext.ShowItemOptionsCommand", source: view));
            optionsBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding("."));
            optionsButton.Behaviors.Add(optionsBehavior);
            detailsGrid.Children.Add(optionsButton);

            content.Children.Add(detailsGrid);

            var divider = new BoxView
            {
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.Fill,
            };
            // A 1-unit rule below every row, Gray2 under the light theme and LightBlue under the
            // dark theme.
            divider.SetAppThemeColor(VisualElement.BackgroundColorProperty, FindResource<Color>("Gray2"), FindResource<Color>("LightBlue"));
            content.Children.Add(divider);

            // The assembled stack becomes the cell's view. Its bindings resolve once the list sets
            // the cell's binding context to a row item.
            cell.View = content;
            return cell;
        }

        /// <summary>
        /// Each parentValues entry that is a VisualElement is searched in array order, using only
        /// that element's own Resources. The first value that is of type T wins; otherwise the
        /// application resources are tried.
        /// </summary>
        private T FindResource<T>(string key)
        {
            foreach (var parent in parentValues)
            {
                // A key that exists but holds a value of another type does not stop the search.
                // Lookup moves on to the next parent and then to the application.
                if (parent is VisualElement element && element.Resources.TryGetValue(key, out var value) && value is T elementValue)
                {
                    return elementValue;
                }
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue) && appValue is T typedValue)
            {
                return typedValue;
            }

            // Reached when no source holds the key with a value of type T. Callers then get null
            // for Style, Color and converter keys, and a null converter leaves the bound value
            // unconverted.
            return default;
        }
    }
}
