/*
 * Builds, in code, the list cell shown for each scanned barcode on the load-truck delivery note
 * summary page. LoadDataTemplate puts three rows and a one-unit separator into a vertical stack: a
 * processing row shown while IsProcessing is true, an invalid row shown while IsValid is false,
 * and a detail row shown only when the item is neither processing nor invalid. Bindings without a
 * source resolve against the cell's item, a LoadTruckBarcodeListItemViewModel. Two labels read
 * text from the page's LoadTruckDeliveryNoteSummaryViewModel, found by an ancestor binding-context
 * search, and the options button reaches a page command through the stored view. Styles, colours
 * and converters are looked up on the page first, then on the application.
 */
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.LoadTruck;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.LoadTruck;

public partial class LoadTruckDeliveryNoteSummaryView : BaseContentPage
{
    private sealed partial class BarcodeItemTemplate
    {
        /// <summary>
        /// The hosting page. Resource searches its dictionary first, and the options button binds
        /// its command through this page's BindingContext, so the template must be built with the
        /// page that shows the list.
        /// </summary>
        private readonly LoadTruckDeliveryNoteSummaryView view;

        public BarcodeItemTemplate(LoadTruckDeliveryNoteSummaryView view)
        {
            this.view = view;
        }

        /// <summary>
        /// Each call builds a new cell and control tree, so no controls are shared between items.
        /// Every source-less binding below takes its value from whatever BindingContext the cell
        /// gets, and the property names assume that is a LoadTruckBarcodeListItemViewModel.
        /// </summary>
        internal object LoadDataTemplate()
        {
            var cell = new AlternatingColorViewCell();

            var container = new VerticalStackLayout { HorizontalOptions = LayoutOptions.Fill };
            // The container takes the item's BackgroundColor. The detail grid binds the same
            // property again, so that row keeps the item colour on its own.
            container.SetBinding(VisualElement.BackgroundColorProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.BackgroundColor)));

            // Rows stack top to bottom in this order. A VerticalStackLayout gives no space to
            // invisible children, so only the rows whose visibility bindings are true add height.
            container.Children.Add(CreateProcessingRow());
            container.Children.Add(CreateInvalidRow());
            container.Children.Add(CreateDetailRow());

            var separator = new BoxView
            {
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.Fill
            };
            // SetAppThemeColor takes the light value first and the dark value second, so the line
            // is Gray2 in the light theme and LightBlue in the dark theme.
            separator.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)Resource("Gray2"), (Color)Resource("LightBlue"));
            container.Children.Add(separator);

            cell.View = container;
            return cell;
        }

        private Grid CreateProcessingRow()
        {
            // A fixed 20-unit column holds the spinner, and the star column gives the label the
            // remaining width.
            var grid = new Grid
            {
                Margin = new Thickness(10, 16, 20, 17),
                ColumnDefinitions = new ColumnDefinitionCollection(
                    new ColumnDefinition(new GridLength(20)),
                    new ColumnDefinition(GridLength.Star))
            };
            // Shown only while the item's IsProcessing is true; the other two rows use their own
            // flags.
            grid.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.IsProcessing)));

            var indicator = new ActivityIndicator
            {
                Style = (Style)Resource("ListItemProcessingIndicatorStyle"),
                IsRunning = true
            };
            Grid.SetColumn(indicator, 0);
            grid.Children.Add(indicator);

            var barcodeSpan = new Span { FontAttributes = FontAttributes.Bold };
            barcodeSpan.SetBinding(Span.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.Barcode)));

            var separatorSpan = new Span { Text = " - ", FontAttributes = FontAttributes.Bold };

            var processingSpan = new Span { FontAttributes = FontAttributes.Bold };
            // The path is a string because ProcessingLabel lives on the page view model, not on
            // the item. Every processing row therefore shows the same text.
            processingSpan.SetBinding(Span.TextProperty, new Binding("ProcessingLabel", source: PageViewModelSource()));

            // The three spans read as one bold line. For example, barcode "A123" and a processing
            // label of "Processing" give "A123 - Processing".
            var formatted = new FormattedString();
            formatted.Spans.Add(barcodeSpan);
            formatted.Spans.Add(separatorSpan);
            formatted.Spans.Add(processingSpan);

            var label = new Label
            {
                Margin = new Thickness(10, 0, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                Style = (Style)Resource("ListItemStrongLabelStyle"),
                FormattedText = formatted
            };
            Grid.SetColumn(label, 1);
            grid.Children.Add(label);

            return grid;
        }

        private Grid CreateInvalidRow()
        {
            // The columns are 21 units for the error icon, a star column for text, and 50 units
            // for the close icon. The two Auto rows size to their content.
            var grid = new Grid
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
            // InvertedBoolConverter flips IsValid, so this row appears exactly when the item is
            // not valid. It does not check IsProcessing, so a processing item that is also invalid
            // shows both rows.
            grid.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                nameof(LoadTruckBarcodeListItemViewModel.IsValid),
                converter: (IValueConverter)Resource("InvertedBoolConverter")));

            var errorIcon = new Label
            {
                Text = FontAwesomeIcons.EXCLAMATION_CIRCLE,
                WidthRequest = 24,
                VerticalOptions = LayoutOptions.Center,
                Style = (Style)Resource("ListItemIconLabelStyle"),
                TextColor = (Color)Resource("Red")
            };
            // The icon and barcode share row 0. The status message goes to row 1 and spans columns
            // 0–1, so long text wraps under the icon instead of being squeezed into the star
            // column.
            Grid.SetRow(errorIcon, 0);
            Grid.SetColumn(errorIcon, 0);
            grid.Children.Add(errorIcon);

            var barcodeLabel = new Label { Style = (Style)Resource("ListItemTitleLabelStyle") };
            barcodeLabel.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.Barcode)));
            Grid.SetRow(barcodeLabel, 0);
            Grid.SetColumn(barcodeLabel, 1);
            grid.Children.Add(barcodeLabel);

            var statusLabel = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                Margin = new Thickness(0, 6, 0, 0),
                Style = (Style)Resource("ListItemStrongInfoLabelStyle")
            };
            statusLabel.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.StatusMessage)));
            Grid.SetRow(statusLabel, 1);
            Grid.SetColumn(statusLabel, 0);
            Grid.SetColumnSpan(statusLabel, 2);
            grid.Children.Add(statusLabel);

            var resolveLabel = new Label
            {
                TextTransform = TextTransform.Uppercase,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                Style = (Style)Resource("ListItemStrongInfoLabelStyle")
            };
            // This label shares column 1 with the barcode and spans both rows. With End alignment
            // it sits at the right edge of that column. Its text comes from the page view model
            // and is shown in upper case. It is visible only when the item's
            // ContainsDuplicateCasings is true.
            resolveLabel.SetBinding(Label.TextProperty, new Binding("ResolveLabel", source: PageViewModelSource()));
            resolveLabel.SetAppThemeColor(Label.TextColorProperty, (Color)Resource("Red"), (Color)Resource("Pink"));
            resolveLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.ContainsDuplicateCasings)));
            Grid.SetRow(resolveLabel, 0);
            Grid.SetColumn(resolveLabel, 1);
            Grid.SetRowSpan(resolveLabel, 2);
            grid.Children.Add(resolveLabel);

            // The close glyph sits in the fixed 50-unit column and spans both rows, so it stays
            // centred whatever the height of the status message.
            var closeIcon = new Label
            {
                Text = FontAwesomeIcons.TIMES,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Style = (Style)Resource("LargeIconLabelStyle")
            };
            Grid.SetRow(closeIcon, 0);
            Grid.SetColumn(closeIcon, 2);
            Grid.SetRowSpan(closeIcon, 2);
            grid.Children.Add(closeIcon);

            return grid;
        }

        private Grid CreateDetailRow()
        {
            // The columns are: 0 the rejected indicator, 1 the scanned icon and the start of the
            // spanned text rows, 2 the barcode (star), 3 the item code, 4 the line number, and 5
            // the options button. Rows 0 and 5 are 10-unit padding, and rows 1–4 hold content.
            var grid = new Grid
            {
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
                    new RowDefinition(GridLength.Auto),
                    new RowDefinition(new GridLength(10))),
                HorizontalOptions = LayoutOptions.Fill
            };
            grid.SetBinding(VisualElement.BackgroundColorProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.BackgroundColor)));

            // AllAreTrueConverter gets the inverted IsProcessing and IsValid. For a finished valid
            // item, IsProcessing false and IsValid true give [true, true], so the row is visible.
            // A processing item gives [false, …] and an invalid one gives [… , false], so both are
            // hidden. This keeps the row from showing alongside the other two.
            var visibility = new MultiBinding { Converter = (IMultiValueConverter)Resource("AllAreTrueConverter") };
            visibility.Bindings.Add(new Binding(
                nameof(LoadTruckBarcodeListItemViewModel.IsProcessing),
                converter: (IValueConverter)Resource("InvertedBoolConverter")));
            visibility.Bindings.Add(new Binding(nameof(LoadTruckBarcodeListItemViewModel.IsValid)));
            grid.SetBinding(VisualElement.IsVisibleProperty, visibility);

            // No column is set, so the indicator stays in column 0. It spans content rows 1–4 and
            // fills them vertically, so it runs the full height of the details.
            var rejectedIndicator = new RejectedIndicator
            {
                Margin = new Thickness(0, 0, 10, 0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            rejectedIndicator.SetBinding(RejectedIndicator.IsRejectedProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.IsRejected)));
            Grid.SetRow(rejectedIndicator, 1);
            Grid.SetRowSpan(rejectedIndicator, 4);
            grid.Children.Add(rejectedIndicator);

            var scannedIcon = new Label
            {
                Text = FontAwesomeIcons.CHECK_CIRCLE,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Style = (Style)Resource("IconLabelStyle"),
                TextColor = (Color)Resource("Green"),
                Margin = new Thickness(0, 0, 5, 0)
            };
            scannedIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.IsScanned)));
            Grid.SetRow(scannedIcon, 1);
            Grid.SetColumn(scannedIcon, 1);
            grid.Children.Add(scannedIcon);

            // Column 2 is the star column. The stack keeps the barcode and the mounted-wheel icon
            // side by side within it.
            var barcodeStack = new HorizontalStackLayout();
            Grid.SetColumn(barcodeStack, 2);
            Grid.SetRow(barcodeStack, 1);

            var barcodeLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Style = (Style)Resource("ListItemTitleLabelStyle"),
                LineBreakMode = LineBreakMode.TailTruncation
            };
            barcodeLabel.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.Barcode)));
            barcodeStack.Children.Add(barcodeLabel);

            var mountedWheelIcon = new Label
            {
                Margin = new Thickness(8, 0, 0, 0),
                Text = FontAwesomeIcons.WHEEL,
                WidthRequest = 24,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Style = (Style)Resource("ListItemIconLabelStyle")
            };
            Grid.SetColumn(mountedWheelIcon, 2);
            // The wheel glyph appears only when the item's IsMountedWheelVisible is true. Inside
            // the horizontal stack it then sits right after the barcode text.
            mountedWheelIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.IsMountedWheelVisible)));
            barcodeStack.Children.Add(mountedWheelIcon);

            grid.Children.Add(barcodeStack);

            var itemCodeLabel = new Label
            {
                Margin = new Thickness(0, 0, 20, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = (Style)Resource("ListItemTitleLabelStyle"),
                LineBreakMode = LineBreakMode.TailTruncation
            };
            itemCodeLabel.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.ItemCode)));
            Grid.SetColumn(itemCodeLabel, 3);
            Grid.SetRow(itemCodeLabel, 1);
            grid.Children.Add(itemCodeLabel);

            var lineNumberLabel = new Label
            {
                Margin = new Thickness(0, 0, 20, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = (Style)Resource("ListItemLabelStyle"),
                LineBreakMode = LineBreakMode.WordWrap
            };
            // The "000" format pads to at least three digits: 7 becomes "007" and 42 becomes
            // "042". 1234 stays "1234" because the padding never truncates.
            lineNumberLabel.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.LineNumber), stringFormat: "{0:000}"));
            Grid.SetColumn(lineNumberLabel, 4);
            Grid.SetRow(lineNumberLabel, 1);
            grid.Children.Add(lineNumberLabel);

            var tireLabel = new Label
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = (Style)Resource("ListItemStrongLabelStyle"),
                LineBreakMode = LineBreakMode.WordWrap
            };
            // The tire text goes in row 2 and spans columns 1–4, so it starts under the scanned
            // icon and can use the width of the barcode, item code and line number columns.
            tireLabel.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.TireSizeBrandSeries), BindingMode.OneWay));
            Grid.SetRow(tireLabel, 2);
            Grid.SetColumn(tireLabel, 1);
            Grid.SetColumnSpan(tireLabel, 4);
            grid.Children.Add(tireLabel);

            var requestStack = new HorizontalStackLayout
            {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Spacing = 10
            };
            Grid.SetRow(requestStack, 3);
            Grid.SetColumn(requestStack, 1);
            Grid.SetColumnSpan(requestStack, 4);

            // AnyAreTrueConverter shows the stack when either request field has non-whitespace
            // text. For example, a null pattern and a width of "12" give [false, true], so it is
            // visible. When both are empty or whitespace, it is hidden and Auto row 3 collapses.
            var requestVisibility = new MultiBinding { Converter = (IMultiValueConverter)Resource("AnyAreTrueConverter") };
            requestVisibility.Bindings.Add(new Binding(
                nameof(LoadTruckBarcodeListItemViewModel.RequestedPattern),
                converter: (IValueConverter)Resource("IsStringNotNullOrWhiteSpaceConverter")));
            requestVisibility.Bindings.Add(new Binding(
                nameof(LoadTruckBarcodeListItemViewModel.RequestedPCTWidth),
                converter: (IValueConverter)Resource("IsStringNotNullOrWhiteSpaceConverter")));
            requestStack.SetBinding(VisualElement.IsVisibleProperty, requestVisibility);

            var patternLabel = new Label
            {
                Style = (Style)Resource("ListItemStrongInfoLabelStyle"),
                LineBreakMode = LineBreakMode.TailTruncation
            };
            patternLabel.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.RequestedPattern)));
            requestStack.Children.Add(patternLabel);

            var widthLabel = new Label
            {
                Style = (Style)Resource("ListItemStrongInfoLabelStyle"),
                LineBreakMode = LineBreakMode.TailTruncation
            };
            widthLabel.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.RequestedPCTWidth)));
            requestStack.Children.Add(widthLabel);

            grid.Children.Add(requestStack);

            var repairLabel = new Label
            {
                Style = (Style)Resource("ListItemStrongInfoLabelStyle"),
                Margin = new Thickness(0, 6, 0, 0)
            };
            repairLabel.SetBinding(Label.TextProperty, new Binding(nameof(LoadTruckBarcodeListItemViewModel.RepairTypeText)));
            // Visibility follows the same text as the label. When RepairTypeText is null or
            // whitespace, the label is hidden and Auto row 4 takes no height.
            repairLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                nameof(LoadTruckBarcodeListItemViewModel.RepairTypeText),
                converter: (IValueConverter)Resource("IsStringNotNullOrWhiteSpaceConverter")));
            Grid.SetRow(repairLabel, 4);
            Grid.SetColumn(repairLabel, 1);
            Grid.SetColumnSpan(repairLabel, 4);
            grid.Children.Add(repairLabel);

            // The button sits in column 5, the last Auto column, and spans content rows 1–4, so
            // its tap area covers the full height of the details.
            var optionsButton = new Button
            {
                Margin = new Thickness(0, 0, 15, 0),
                Padding = new Thickness(3),
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Fill,
                Style = (Style)Resource("ListItemEllipsisButtonStyle"),
                Text = FontAwesomeIcons.VERTICAL_ELLIPSIS
            };
            Grid.SetColumn(optionsButton, 5);
            Grid.SetRowSpan(optionsButton, 4);
            Grid.SetRow(optionsButton, 1);

            var optionsBehavior = new EventToCommandBehavior { EventName = "Clicked" };
            // The cell's BindingContext is the item, so the command is reached through the page's
            // BindingContext with the stored view as the source. The "." binding passes the cell's
            // own item as the parameter, so ShowCasingOptionsCommand receives the list item whose
            // button was clicked.
            optionsBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("BindingContext.ShowCasingOptionsCommand", source: view));
            optionsBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding("."));
            optionsButton.Behaviors.Add(optionsBehavior);

            grid.Children.Add(optionsButton);

            return grid;
        }

        /// <summary>
        /// FindAncestorBindingContext walks up the visual tree to the first ancestor whose
        /// BindingContext is a LoadTruckDeliveryNoteSummaryViewModel. These bindings therefore
        /// resolve only once the cell sits inside such a page.
        /// </summary>
        private static RelativeBindingSource PageViewModelSource() =>
            new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(LoadTruckDeliveryNoteSummaryViewModel));

        /// <summary>
        /// The page dictionary is searched first, so a page-level key overrides an
        /// application-level key of the same name. A key missing from both makes the application
        /// dictionary's indexer throw. The null-forgiving operator assumes Application.Current has
        /// been set. Callers cast the result, so a value of the wrong type fails with an invalid
        /// cast.
        /// </summary>
        private object Resource(string key) =>
            view.Resources.TryGetValue(key, out var value) ? value : Application.Current!.Resources[key];
    }
}
