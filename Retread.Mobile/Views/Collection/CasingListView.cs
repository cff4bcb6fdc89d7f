/*
 * Builds in code the row template for a list of casings and resolves the styles and colors it
 * uses. Each row is a cell holding a vertical stack: a grid of six columns and five rows with the
 * row's values, then a one-unit separator line. Every value control binds by property name to the
 * row's CasingListItemViewModel. The options button sends its Clicked event to a command on the
 * binding context of the element named "view", passing along the row's item. FindResource looks in
 * the page resources first, then in the application resources.
 */
#pragma warning disable
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.Collection;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.Collection
{
    public partial class CasingListView : BaseContentPage
    {
        /// <summary>
        /// The factory lambda runs once for each cell the list creates, so every row gets its own
        /// controls and repeats the resource lookups and the "view" lookup.
        /// </summary>
        DataTemplate CreateCasingItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var cell = new AlternatingColorViewCell();

                var stack = new VerticalStackLayout
                {
                    HorizontalOptions = LayoutOptions.Fill
                };

                // Rows 0 and 4 are fixed 10-unit spacers, and rows 1 to 3 hold content. Columns: 0
                // rejected indicator, 1 scanned icon, 2 barcode (Star, so it takes the leftover
                // width), 3 item code, 4 row number, 5 options button.
                var grid = new Grid
                {
                    Padding = new Thickness(0, 0, 0, 0),
                    RowSpacing = 0,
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
                        new RowDefinition(new GridLength(10))),
                    HorizontalOptions = LayoutOptions.Fill
                };
                // The row background comes from the item's BackgroundColor rather than a fixed
                // value, so the item view model decides the color of each row.
                grid.SetBinding(VisualElement.BackgroundColorProperty, nameof(CasingListItemViewModel.BackgroundColor));

                var rejectedIndicator = new RejectedIndicator
                {
                    Margin = new Thickness(0, 0, 10, 0),
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                // The indicator spans rows 1 to 3, covering the whole content height, and stays in
                // column 0 by default.
                Grid.SetRow(rejectedIndicator, 1);
                Grid.SetRowSpan(rejectedIndicator, 3);
                rejectedIndicator.SetBinding(RejectedIndicator.IsRejectedProperty, nameof(CasingListItemViewModel.IsRejected));
                grid.Children.Add(rejectedIndicator);

                var scannedLabel = new Label
                {
                    Text = FontAwesomeIcons.CHECK_CIRCLE,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetRow(scannedLabel, 1);
                Grid.SetColumn(scannedLabel, 1);
                scannedLabel.Style = FindResource<Style>("IconLabelStyle");
                // When Scanned is false the check icon is hidden, and only that icon is affected.
                scannedLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(CasingListItemViewModel.Scanned));
                scannedLabel.TextColor = FindResource<Color>("Green");
                scannedLabel.Margin = new Thickness(0, 0, 5, 0);
                grid.Children.Add(scannedLabel);

                var barcodeLabel = new Label();
                barcodeLabel.SetBinding(Label.TextProperty, nameof(CasingListItemViewModel.Barcode));
                Grid.SetColumn(barcodeLabel, 2);
                Grid.SetRow(barcodeLabel, 1);
                barcodeLabel.HorizontalOptions = LayoutOptions.Start;
                barcodeLabel.VerticalOptions = LayoutOptions.Center;
                barcodeLabel.Style = FindResource<Style>("ListItemTitleLabelStyle");
                // Tail truncation keeps a long barcode inside the Star column instead of pushing
                // the item code, row number and options button off the row.
                barcodeLabel.LineBreakMode = LineBreakMode.TailTruncation;
                grid.Children.Add(barcodeLabel);

                var itemCodeLabel = new Label();
                itemCodeLabel.SetBinding(Label.TextProperty, nameof(CasingListItemViewModel.ItemCode));
                Grid.SetColumn(itemCodeLabel, 3);
                Grid.SetRow(itemCodeLabel, 1);
                itemCodeLabel.Margin = new Thickness(0, 0, 20, 0);
                itemCodeLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
                itemCodeLabel.Style = FindResource<Style>("ListItemTitleLabelStyle");
                itemCodeLabel.LineBreakMode = LineBreakMode.TailTruncation;
                grid.Children.Add(itemCodeLabel);

                var rowNumberLabel = new Label();
                Grid.SetColumn(rowNumberLabel, 4);
                Grid.SetRow(rowNumberLabel, 1);
                rowNumberLabel.SetBinding(Label.TextProperty, nameof(CasingListItemViewModel.RowNumber));
                rowNumberLabel.Margin = new Thickness(0, 0, 20, 0);
                rowNumberLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
                rowNumberLabel.Style = FindResource<Style>("ListItemLabelStyle");
                // The row number wraps at words rather than truncating, unlike the other labels in
                // row 1.
                rowNumberLabel.LineBreakMode = LineBreakMode.WordWrap;
                grid.Children.Add(rowNumberLabel);

                var tireStack = new HorizontalStackLayout
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Spacing = 10
                };
                // Starting at column 1 and spanning columns 1 and 2 lines the tire details up
                // under the scanned icon and barcode, leaving column 0 to the rejected indicator.
                Grid.SetRow(tireStack, 2);
                Grid.SetColumn(tireStack, 1);
                Grid.SetColumnSpan(tireStack, 2);

                var tireSizeLabel = new Label();
                tireSizeLabel.SetBinding(Label.TextProperty, nameof(CasingListItemViewModel.TireSize));
                tireSizeLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
                tireSizeLabel.Style = FindResource<Style>("ListItemStrongLabelStyle");
                tireSizeLabel.LineBreakMode = LineBreakMode.TailTruncation;
                tireStack.Children.Add(tireSizeLabel);

                var tireBrandLabel = new Label();
                tireBrandLabel.SetBinding(Label.TextProperty, nameof(CasingListItemViewModel.TireBrand));
                tireBrandLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
                tireBrandLabel.Style = FindResource<Style>("ListItemStrongLabelStyle");
                tireBrandLabel.LineBreakMode = LineBreakMode.TailTruncation;
                tireStack.Children.Add(tireBrandLabel);

                var tireSeriesLabel = new Label();
                tireSeriesLabel.SetBinding(Label.TextProperty, nameof(CasingListItemViewModel.TireSeries));
                tireSeriesLabel.Style = FindResource<Style>("ListItemStrongLabelStyle");
                tireSeriesLabel.LineBreakMode = LineBreakMode.TailTruncation;
                tireStack.Children.Add(tireSeriesLabel);

                grid.Children.Add(tireStack);

                var requestStack = new HorizontalStackLayout
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Spacing = 10
                };
                // Same placement as the tire stack, one row lower: requested pattern and width sit
                // in row 3 across columns 1 and 2.
                Grid.SetRow(requestStack, 3);
                Grid.SetColumn(requestStack, 1);
                Grid.SetColumnSpan(requestStack, 2);

                var patternLabel = new Label();
                patternLabel.SetBinding(Label.TextProperty, nameof(CasingListItemViewModel.RequestedPattern));
                patternLabel.Style = FindResource<Style>("ListItemStrongInfoLabelStyle");
                patternLabel.LineBreakMode = LineBreakMode.TailTruncation;
                requestStack.Children.Add(patternLabel);

                var widthLabel = new Label();
                widthLabel.SetBinding(Label.TextProperty, nameof(CasingListItemViewModel.RequestedPCTWidth));
                widthLabel.Style = FindResource<Style>("ListItemStrongInfoLabelStyle");
                widthLabel.LineBreakMode = LineBreakMode.TailTruncation;
                requestStack.Children.Add(widthLabel);

                grid.Children.Add(requestStack);

                var optionsButton = new Button
                {
                    Margin = new Thickness(0, 0, 15, 0),
                    Padding = new Thickness(3),
                    HorizontalOptions = LayoutOptions.Fill,
                    VerticalOptions = LayoutOptions.Fill
                };
                Grid.SetColumn(optionsButton, 5);
                Grid.SetRowSpan(optionsButton, 3);
                // Spanning rows 1 to 3 in the last column lets the button fill the full content
                // height at the right edge.
                Grid.SetRow(optionsButton, 1);
                // The visible glyph comes from the button style.
                optionsButton.Style = FindResource<Style>("ListItemEllipsisButtonStyle");

                var optionsBehavior = new EventToCommandBehavior
                {
                    EventName = "Clicked"
                };
                // The explicit source makes the path resolve against the named "view" element's
                // BindingContext rather than the row's item, which holds no such command.
                // FindByName runs each time a row is built, so the source is whatever carries that
                // name at that moment.
                optionsBehavior.SetBinding(EventToCommandBehavior.CommandProperty,
                    new Binding("BindingContext.ShowCasingOptionsCommand", source: FindByName("view")));
                // The path "." binds the parameter to the row's own binding context, so the
                // command receives the CasingListItemViewModel of the row that was tapped.
                optionsBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding("."));
                optionsButton.Behaviors.Add(optionsBehavior);
                grid.Children.Add(optionsButton);

                stack.Children.Add(grid);

                var separator = new BoxView
                {
                    HeightRequest = 1,
                    HorizontalOptions = LayoutOptions.Fill
                };
                // Light theme uses Gray2 and dark theme uses LightBlue. Both colors are resolved
                // once per row when the cell is built.
                separator.SetAppThemeColor(VisualElement.BackgroundColorProperty, FindResource<Color>("Gray2"), FindResource<Color>("LightBlue"));
                stack.Children.Add(separator);

                cell.View = stack;
                return cell;
            });
        }

        /// <summary>
        /// Page resources take precedence, so a page-level key with the same name hides the
        /// application-level one.
        /// </summary>
        T FindResource<T>(string key)
        {
            // A value found under the key but of another type makes the cast throw
            // InvalidCastException and does not fall through to the application resources.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (T)value;
            var appResources = Application.Current?.Resources;
            if (appResources != null && appResources.TryGetValue(key, out value))
                return (T)value;
            // A key missing in both places returns default(T), which is null for Style and Color,
            // so the control keeps its default look instead of failing.
            return default;
        }
    }
}
