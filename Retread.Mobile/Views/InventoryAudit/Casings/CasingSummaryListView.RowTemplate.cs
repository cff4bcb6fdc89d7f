/*
 * Builds, in code, the template for one casing in the summary list. Each cell is a vertical stack
 * with a processing row, an invalid row and a valid row, followed by a one-unit separator line.
 * The item's IsProcessing and IsValid flags control which rows show. Most labels bind to
 * properties of the row's own item. The processing and resolve texts come from the enclosing
 * CasingSummaryListViewModel, and the options command comes from the page's BindingContext.
 * Styles, colors and converters are looked up by key through Resource, first in the page and then
 * in the application.
 */
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Converters;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Retread.Mobile.Controls;
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.Casings;
using Retread.Mobile.Resources.Fonts;

namespace Retread.Mobile.Views.InventoryAudit.Casings;

public partial class CasingSummaryListView : BaseContentPage
{
    /// <summary>
    /// Each call builds a new, independent view tree wrapped in an AlternatingColorViewCell.
    /// Nothing is cached or shared between cells except the resources they look up.
    /// </summary>
    private AlternatingColorViewCell CreateCasingItemCell()
    {
        var itemLayout = new VerticalStackLayout
        {
            HorizontalOptions = LayoutOptions.Fill
        };
        // A plain string path resolves against the cell's BindingContext, so the item itself
        // supplies the background color.
        itemLayout.SetBinding(VisualElement.BackgroundColorProperty, "BackgroundColor");

        // Children stack in the order they are added, so the processing row sits on top. Rows
        // whose IsVisible is false take no space in a VerticalStackLayout.
        itemLayout.Children.Add(CreateProcessingRow());
        itemLayout.Children.Add(CreateInvalidRow());
        itemLayout.Children.Add(CreateValidRow());

        var separator = new BoxView
        {
            HeightRequest = 1,
            HorizontalOptions = LayoutOptions.Fill
        };
        // SetAppThemeColor picks Gray2 under the light theme and LightBlue under the dark theme,
        // and it switches when the theme changes.
        separator.SetAppThemeColor(VisualElement.BackgroundColorProperty, (Color)Resource("Gray2"), (Color)Resource("LightBlue"));
        itemLayout.Children.Add(separator);

        return new AlternatingColorViewCell { View = itemLayout };
    }

    private Grid CreateProcessingRow()
    {
        // The fixed 20-unit first column holds the spinner, and the star column gives the
        // remaining width to the text.
        var processingGrid = new Grid
        {
            Margin = new Thickness(10, 16, 20, 17),
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(20)),
                new ColumnDefinition(GridLength.Star)
            }
        };
        // The row appears only while the item's IsProcessing is true. Its visibility does not
        // depend on IsValid.
        processingGrid.SetBinding(VisualElement.IsVisibleProperty, "IsProcessing");

        var indicator = new ActivityIndicator
        {
            Style = (Style)Resource("ListItemProcessingIndicatorStyle"),
            IsRunning = true
        };
        processingGrid.Add(indicator, 0, 0);

        var barcodeSpan = new Span { FontAttributes = FontAttributes.Bold };
        barcodeSpan.SetBinding(Span.TextProperty, "Barcode");
        var processingSpan = new Span { FontAttributes = FontAttributes.Bold };
        // This span binds to the list view model rather than the item, so every processing row
        // shows the same suffix. The label reads as the barcode, then " - ", then ProcessingLabel.
        processingSpan.SetBinding(Span.TextProperty, new Binding("ProcessingLabel", source: ListViewModelSource()));

        var processingLabel = new Label
        {
            Margin = new Thickness(10, 0, 0, 0),
            VerticalOptions = LayoutOptions.Center,
            Style = (Style)Resource("ListItemStrongLabelStyle"),
            FormattedText = new FormattedString
            {
                Spans =
                {
                    barcodeSpan,
                    new Span { Text = " - ", FontAttributes = FontAttributes.Bold },
                    processingSpan
                }
            }
        };
        processingGrid.Add(processingLabel, 1, 0);

        return processingGrid;
    }

    private Grid CreateInvalidRow()
    {
        // The layout uses a 21-unit icon column, a star column for the barcode and a 50-unit
        // column for the close icon. A second Auto row holds the status message.
        var invalidGrid = new Grid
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
        // The row is shown whenever IsValid is false, so it can appear together with the
        // processing row.
        invalidGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsValid", converter: (IValueConverter)Resource("InvertedBoolConverter")));

        var warningIcon = new Label
        {
            Text = FontAwesomeIcons.EXCLAMATION_CIRCLE,
            WidthRequest = 24,
            VerticalOptions = LayoutOptions.Center,
            Style = (Style)Resource("ListItemIconLabelStyle"),
            TextColor = (Color)Resource("Red")
        };
        invalidGrid.Add(warningIcon, 0, 0);

        var barcodeLabel = new Label
        {
            Style = (Style)Resource("ListItemTitleLabelStyle")
        };
        barcodeLabel.SetBinding(Label.TextProperty, "Barcode");
        invalidGrid.Add(barcodeLabel, 1, 0);

        var statusLabel = new Label
        {
            LineBreakMode = LineBreakMode.WordWrap,
            Margin = new Thickness(0, 6, 0, 0),
            Style = (Style)Resource("ListItemStrongInfoLabelStyle")
        };
        statusLabel.SetBinding(Label.TextProperty, "StatusMessage");
        invalidGrid.Add(statusLabel, 0, 1);
        // Spanning two columns from column 0 lets the status message run under both the icon and
        // the barcode, while staying out of the close-icon column.
        Grid.SetColumnSpan(statusLabel, 2);

        var resolveLabel = new Label
        {
            TextTransform = TextTransform.Uppercase,
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Center,
            LineBreakMode = LineBreakMode.WordWrap,
            Style = (Style)Resource("ListItemStrongInfoLabelStyle")
        };
        resolveLabel.SetBinding(Label.TextProperty, new Binding("ResolveLabel", source: ListViewModelSource()));
        resolveLabel.SetAppThemeColor(Label.TextColorProperty, (Color)Resource("Red"), (Color)Resource("Pink"));
        resolveLabel.SetBinding(VisualElement.IsVisibleProperty, "IsResolveLabelVisible");
        // The label shares column 1 with the barcode. End alignment pushes it to the right edge of
        // that column, and the row span centers it across both rows.
        invalidGrid.Add(resolveLabel, 1, 0);
        Grid.SetRowSpan(resolveLabel, 2);

        var closeIcon = new Label
        {
            Text = FontAwesomeIcons.TIMES,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Center,
            Style = (Style)Resource("LargeIconLabelStyle")
        };
        // This uses a new toolkit InvertedBoolConverter instance instead of the resource. The
        // close icon is visible exactly when IsResolveLabelVisible is false, so it and the resolve
        // label take turns.
        closeIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsResolveLabelVisible", converter: new InvertedBoolConverter()));
        invalidGrid.Add(closeIcon, 2, 0);
        Grid.SetRowSpan(closeIcon, 2);

        return invalidGrid;
    }

    private Grid CreateValidRow()
    {
        // Row 0 holds the barcode and codes, row 1 the size and grade, row 2 the brand and
        // pattern, and row 3 either the retread details or the RPO text. Column 3 holds the
        // options button.
        var validGrid = new Grid
        {
            Padding = new Thickness(20, 11, 14, 11),
            RowSpacing = 0,
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Star),
                new ColumnDefinition(GridLength.Auto)
            },
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            }
        };
        validGrid.SetBinding(VisualElement.BackgroundColorProperty, "BackgroundColor");
        // AllAreTrueConverter receives the inverted IsProcessing and the raw IsValid. For example,
        // IsProcessing=false and IsValid=true give [true, true], so the row is visible.
        // IsProcessing=true gives a false first value, so the row is hidden.
        validGrid.SetBinding(VisualElement.IsVisibleProperty, new MultiBinding
        {
            Converter = (IMultiValueConverter)Resource("AllAreTrueConverter"),
            Bindings =
            {
                new Binding("IsProcessing", converter: (IValueConverter)Resource("InvertedBoolConverter")),
                new Binding("IsValid")
            }
        });

        var barcodeLabel = new Label
        {
            Style = (Style)Resource("ListItemStrongLabelStyle")
        };
        barcodeLabel.SetBinding(Label.TextProperty, "Barcode");
        validGrid.Add(barcodeLabel, 1, 0);

        var codeLayout = new HorizontalStackLayout
        {
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Center
        };
        var itemCodeLabel = new Label
        {
            VerticalOptions = LayoutOptions.Center,
            Style = (Style)Resource("ListItemTitleLabelStyle")
        };
        itemCodeLabel.SetBinding(Label.TextProperty, "ItemCode");
        // The item code label collapses when ItemCode is null, empty or whitespace. The scanned
        // order then sits alone at the right end.
        itemCodeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ItemCode", converter: (IValueConverter)Resource("IsStringNotNullOrWhiteSpaceConverter")));
        codeLayout.Children.Add(itemCodeLabel);
        var scannedOrderLabel = new Label
        {
            Margin = new Thickness(36, 0, 0, 0),
            VerticalOptions = LayoutOptions.Center,
            Style = (Style)Resource("ListItemInfoLabelStyle")
        };
        // The "000" format pads to at least three digits: 7 shows as "007" and 1234 shows as
        // "1234".
        scannedOrderLabel.SetBinding(Label.TextProperty, new Binding("ScannedOrder", stringFormat: "{0:000}"));
        codeLayout.Children.Add(scannedOrderLabel);
        validGrid.Add(codeLayout, 2, 0);

        var sizeLayout = new HorizontalStackLayout
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Spacing = 8
        };
        var tireSizeLabel = new Label
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Style = (Style)Resource("ListItemTitleLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        tireSizeLabel.SetBinding(Label.TextProperty, "TireSize");
        sizeLayout.Children.Add(tireSizeLabel);
        var gradeLabel = new Label
        {
            HorizontalOptions = LayoutOptions.Start,
            Style = (Style)Resource("ListItemTitleLabelStyle")
        };
        // The grade is wrapped in parentheses, so "B" shows as "(B)". The label is hidden when
        // Grade is null.
        gradeLabel.SetBinding(Label.TextProperty, new Binding("Grade", stringFormat: "({0})"));
        gradeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Grade", converter: (IValueConverter)Resource("IsNotNullConverter")));
        sizeLayout.Children.Add(gradeLabel);
        validGrid.Add(sizeLayout, 1, 1);
        Grid.SetColumnSpan(sizeLayout, 2);

        var brandLayout = new HorizontalStackLayout
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Spacing = 10
        };
        var tireBrandLabel = new Label
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Style = (Style)Resource("ListItemStrongLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        tireBrandLabel.SetBinding(Label.TextProperty, "TireBrand");
        brandLayout.Children.Add(tireBrandLabel);
        var tirePatternLabel = new Label
        {
            Style = (Style)Resource("ListItemStrongLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        tirePatternLabel.SetBinding(Label.TextProperty, "TirePattern");
        brandLayout.Children.Add(tirePatternLabel);
        validGrid.Add(brandLayout, 1, 2);
        Grid.SetColumnSpan(brandLayout, 2);

        var retreadLayout = new HorizontalStackLayout
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Spacing = 10
        };
        // This layout is visible only when RpoLabel is blank. The rpoLabel below shares cell (1,3)
        // and uses the opposite test, so row 3 shows the retread pattern and width or the RPO
        // text, never both.
        retreadLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("RpoLabel", converter: (IValueConverter)Resource("IsStringNullOrWhiteSpaceConverter")));
        var retreadPatternLabel = new Label
        {
            Style = (Style)Resource("ListItemStrongInfoLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        retreadPatternLabel.SetBinding(Label.TextProperty, "RetreadPattern");
        retreadLayout.Children.Add(retreadPatternLabel);
        var retreadWidthLabel = new Label
        {
            Style = (Style)Resource("ListItemStrongInfoLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        retreadWidthLabel.SetBinding(Label.TextProperty, "RetreadWidth");
        retreadLayout.Children.Add(retreadWidthLabel);
        validGrid.Add(retreadLayout, 1, 3);
        Grid.SetColumnSpan(retreadLayout, 2);

        var rpoLabel = new Label
        {
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Style = (Style)Resource("ListItemStrongInfoLabelStyle"),
            LineBreakMode = LineBreakMode.TailTruncation
        };
        rpoLabel.SetBinding(Label.TextProperty, "RpoLabel");
        rpoLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("RpoLabel", converter: (IValueConverter)Resource("IsStringNotNullOrWhiteSpaceConverter")));
        validGrid.Add(rpoLabel, 1, 3);
        Grid.SetColumnSpan(rpoLabel, 2);

        var optionsButton = new Button
        {
            Margin = new Thickness(12, 0, 0, 0),
            Padding = new Thickness(3),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Fill,
            Style = (Style)Resource("ListItemEllipsisButtonStyle"),
            Text = FontAwesomeIcons.VERTICAL_ELLIPSIS
        };
        // The behavior turns the button's Clicked event into a command invocation. The command and
        // its parameter come from the bindings set next.
        var optionsBehavior = new EventToCommandBehavior { EventName = "Clicked" };
        // The command is bound through the page so that it reaches the page's view model, while the parameter binding "." passes the row's own casing item as the command
        // argument.
        optionsBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("BindingContext.ShowItemOptionsCommand", source: this));
        optionsBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding("."));
        optionsButton.Behaviors.Add(optionsBehavior);
        validGrid.Add(optionsButton, 3, 0);
        // Spanning three rows keeps the button beside the barcode, size and brand rows, but not
        // beside the retread or RPO row.
        Grid.SetRowSpan(optionsButton, 3);

        return validGrid;
    }

    /// <summary>
    /// Each use creates a new source. It walks up the visual tree to the first ancestor whose
    /// BindingContext is a CasingSummaryListViewModel, which lets a cell reach the list's view
    /// model even though its own context is the item.
    /// </summary>
    private static RelativeBindingSource ListViewModelSource() =>
        new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(CasingSummaryListViewModel));

    /// <summary>
    /// The page's Resources take precedence over application resources for the same key. When
    /// neither has the key, or there is no current Application, the method returns null.
    /// </summary>
    private object Resource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;

        // The null-conditional makes TryGetValue yield a nullable bool, so comparing with true
        // treats a missing Application the same as a missing key.
        return Application.Current?.Resources.TryGetValue(key, out value) == true ? value : null;
    }
}
