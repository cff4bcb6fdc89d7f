/*
 * Builds the add-item page in code. It registers the named fields in the page's name scope and
 * binds the base page's action button and barcode scanning to binding-context paths. It then fills
 * a nine-row grid whose quantity and weight fields stay disabled until SelectedItem is non-null,
 * and an invisible HiddenEntry in row 7 forwards its text changes to HiddenEntryTextChanged.
 */
#nullable disable
namespace Retread.Mobile.Views.InventoryAudit.RawMaterials;
using Retread.Mobile.Resources.Fonts;

public partial class AddInventoryItemView : BaseContentPage
{
    /// <summary>
    /// The named fields are assigned before any child is configured, because later steps read
    /// this.view.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Maui.Controls.SourceGen", "1.0.0.0")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("view")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("HiddenEntry")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("QuantityField")]
    [global::System.Diagnostics.CodeAnalysis.MemberNotNull("WeightField")]
    private void InitializeComponent()
    {
        var HiddenEntry = new global::Retread.Mobile.Controls.FormField();
        var QuantityField = new global::Retread.Mobile.Controls.FormField();
        var WeightField = new global::Retread.Mobile.Controls.FormField();
        global::Microsoft.Maui.Controls.Internals.INameScope __nameScope = global::Microsoft.Maui.Controls.Internals.NameScope.GetNameScope(this) ?? new global::Microsoft.Maui.Controls.Internals.NameScope();
        global::Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(this, __nameScope);
        __nameScope.RegisterName("view", this);
        if (StyleId is null)
            StyleId = "view";
        __nameScope.RegisterName("HiddenEntry", HiddenEntry);
        if (HiddenEntry.StyleId is null)
            HiddenEntry.StyleId = "HiddenEntry";
        __nameScope.RegisterName("QuantityField", QuantityField);
        if (QuantityField.StyleId is null)
            QuantityField.StyleId = "QuantityField";
        __nameScope.RegisterName("WeightField", WeightField);
        if (WeightField.StyleId is null)
            WeightField.StyleId = "WeightField";

        this.view = this;
        this.HiddenEntry = HiddenEntry;
        this.QuantityField = QuantityField;
        this.WeightField = WeightField;
        this.SetValue(BaseContentPage.ShowActionButtonProperty, true);
        this.SetValue(BaseContentPage.ActionButtonGlyphProperty, FontAwesomeIcons.CHECK);
        this.SetBinding(BaseContentPage.ActionButtonCommandProperty, new global::Microsoft.Maui.Controls.Binding("SaveItemCommand"));
        this.SetBinding(BaseContentPage.EnableBarcodeScanProperty, new global::Microsoft.Maui.Controls.Binding("EnableBarcodeScanning"));
        this.SetBinding(BaseContentPage.BarcodeScanCommandProperty, new global::Microsoft.Maui.Controls.Binding("HandleBarcodeScanCommand"));
        this.SetValue(BaseContentPage.ShowBottomBorderProperty, false);
        this.SetValue(global::Microsoft.Maui.Controls.ContentPage.HideSoftInputOnTappedProperty, true);
        {
            var grid = new global::Microsoft.Maui.Controls.Grid();
            grid.Style = (global::Microsoft.Maui.Controls.Style)GetStaticResource("ContentStyle");
            grid.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Fill);
            grid.SetValue(global::Microsoft.Maui.Controls.View.VerticalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Fill);
            grid.SetValue(global::Microsoft.Maui.Controls.Grid.RowDefinitionsProperty, new global::Microsoft.Maui.Controls.RowDefinitionCollection(
                            new global::Microsoft.Maui.Controls.RowDefinition(global::Microsoft.Maui.GridLength.Auto),
                            new global::Microsoft.Maui.Controls.RowDefinition(global::Microsoft.Maui.GridLength.Auto),
                            new global::Microsoft.Maui.Controls.RowDefinition(global::Microsoft.Maui.GridLength.Auto),
                            new global::Microsoft.Maui.Controls.RowDefinition(global::Microsoft.Maui.GridLength.Auto),
                            new global::Microsoft.Maui.Controls.RowDefinition(global::Microsoft.Maui.GridLength.Auto),
                            new global::Microsoft.Maui.Controls.RowDefinition(global::Microsoft.Maui.GridLength.Auto),
                            new global::Microsoft.Maui.Controls.RowDefinition(global::Microsoft.Maui.GridLength.Auto),
                            new global::Microsoft.Maui.Controls.RowDefinition(global::Microsoft.Maui.GridLength.Star),
                            new global::Microsoft.Maui.Controls.RowDefinition(global::Microsoft.Maui.GridLength.Auto)
                    ));
            {
                var label = new global::Microsoft.Maui.Controls.Label();
                label.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 0);
                label.Style = (global::Microsoft.Maui.Controls.Style)GetStaticResource("NavigationBarSubtitleStyle");
                label.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.FillAndExpand);
                label.SetValue(global::Microsoft.Maui.Controls.Label.HorizontalTextAlignmentProperty, global::Microsoft.Maui.TextAlignment.Center);
                var formattedstring = new global::Microsoft.Maui.Controls.FormattedString();
                {
                    var span = new global::Microsoft.Maui.Controls.Span();
                    span.SetValue(global::Microsoft.Maui.Controls.Span.FontFamilyProperty, "FontAwesomeSolid");
                    span.SetBinding(global::Microsoft.Maui.Controls.Span.TextProperty, new global::Microsoft.Maui.Controls.Binding("Site",
                        converter: (global::Microsoft.Maui.Controls.IValueConverter)GetStaticResource("RetreadShopToIconConverter")));
                    formattedstring.Spans.Add(span);
                }
                {
                    var span = new global::Microsoft.Maui.Controls.Span() { Text = " " };
                    formattedstring.Spans.Add(span);
                }
                {
                    var span = new global::Microsoft.Maui.Controls.Span();
                    span.SetBinding(global::Microsoft.Maui.Controls.Span.TextProperty, new global::Microsoft.Maui.Controls.Binding("Site.UniqueName"));
                    formattedstring.Spans.Add(span);
                }
                label.SetValue(global::Microsoft.Maui.Controls.Label.FormattedTextProperty, formattedstring);
                grid.Children.Add(label);
            }
            {
                var boxview = new global::Microsoft.Maui.Controls.BoxView();
                boxview.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 1);
                boxview.SetValue(global::Microsoft.Maui.Controls.VisualElement.HeightRequestProperty, 3d);
                boxview.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Fill);
                boxview.BackgroundColor = (global::Microsoft.Maui.Graphics.Color)GetStaticResource("Yellow");
                boxview.SetValue(global::Microsoft.Maui.Controls.View.MarginProperty, new global::Microsoft.Maui.Thickness(0));
                grid.Children.Add(boxview);
            }
            {
                var formfield = new global::Retread.Mobile.Controls.FormField();
                formfield.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 2);
                formfield.SetBinding(global::Retread.Mobile.Controls.FormField.LabelTextProperty, new global::Microsoft.Maui.Controls.Binding("ItemLabel"));
                formfield.SetBinding(global::Retread.Mobile.Controls.FormField.CommandProperty, new global::Microsoft.Maui.Controls.Binding("SearchForItemCommand"));
                formfield.SetBinding(global::Retread.Mobile.Controls.FormField.ClearCommandProperty, new global::Microsoft.Maui.Controls.Binding("ClearSelectedItemCommand"));
                formfield.SetBinding(global::Retread.Mobile.Controls.FormField.IsClearButtonVisibleProperty, new global::Microsoft.Maui.Controls.Binding("SelectedItem",
                    converter: (global::Microsoft.Maui.Controls.IValueConverter)GetStaticResource("IsNotNullConverter")));
                formfield.SetValue(global::Retread.Mobile.Controls.FormField.IsRequiredProperty, true);
                formfield.SetBinding(global::Retread.Mobile.Controls.FormField.ErrorLabelProperty, new global::Microsoft.Maui.Controls.Binding("Errors[SelectedItem]",
                    converter: (global::Microsoft.Maui.Controls.IValueConverter)GetStaticResource("ValidationFailuresConverter")));
                var verticalstacklayout = new global::Microsoft.Maui.Controls.VerticalStackLayout();
                {
                    var label = new global::Microsoft.Maui.Controls.Label();
                    label.SetBinding(global::Microsoft.Maui.Controls.Label.TextProperty, new global::Microsoft.Maui.Controls.Binding("SelectedItem.Barcode"));
                    label.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.End);
                    label.Style = (global::Microsoft.Maui.Controls.Style)GetStaticResource("ListItemTitleLabelStyle");
                    verticalstacklayout.Children.Add(label);
                }
                {
                    var label = new global::Microsoft.Maui.Controls.Label();
                    label.SetBinding(global::Microsoft.Maui.Controls.Label.TextProperty, new global::Microsoft.Maui.Controls.Binding("SelectedItem.Description"));
                    label.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.End);
                    label.Style = (global::Microsoft.Maui.Controls.Style)GetStaticResource("ListItemStrongLabelStyle");
                    verticalstacklayout.Children.Add(label);
                }
                {
                    var label = new global::Microsoft.Maui.Controls.Label();
                    label.SetBinding(global::Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, new global::Microsoft.Maui.Controls.Binding("SelectedItemIsDeleted"));
                    label.SetBinding(global::Microsoft.Maui.Controls.Label.TextProperty, new global::Microsoft.Maui.Controls.Binding("InactiveItemLabel"));
                    label.SetValue(global::Microsoft.Maui.Controls.Label.TextColorProperty, global::Microsoft.Maui.Graphics.Colors.Blue);
                    label.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.End);
                    label.SetValue(global::Microsoft.Maui.Controls.Label.FontAttributesProperty, global::Microsoft.Maui.Controls.FontAttributes.Italic);
                    verticalstacklayout.Children.Add(label);
                }
                formfield.SetValue(global::Retread.Mobile.Controls.FormField.ValueContentProperty, 
                    verticalstacklayout);
                grid.Children.Add(formfield);
            }
            {
                HiddenEntry.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 7);
                HiddenEntry.SetValue(global::Retread.Mobile.Controls.FormField.LabelTextProperty, "Test");
                HiddenEntry.ValueTextChanged += HiddenEntryTextChanged;
                HiddenEntry.SetValue(global::Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, new global::Microsoft.Maui.Controls.VisualElement.VisibilityConverter().ConvertFromInvariantString("False"));
                HiddenEntry.SetValue(global::Microsoft.Maui.Controls.VisualElement.IsEnabledProperty, true);
                grid.Children.Add(HiddenEntry);
            }
            {
                QuantityField.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 3);
                QuantityField.SetBinding(global::Retread.Mobile.Controls.FormField.LabelTextProperty, new global::Microsoft.Maui.Controls.Binding("QuantityLabel"));
                QuantityField.SetBinding(global::Retread.Mobile.Controls.FormField.ValueTextProperty, new global::Microsoft.Maui.Controls.Binding("Quantity"));
                QuantityField.SetValue(global::Retread.Mobile.Controls.FormField.ValuePlaceholderProperty, "--");
                QuantityField.SetValue(global::Retread.Mobile.Controls.FormField.IsRequiredProperty, true);
                QuantityField.SetBinding(global::Microsoft.Maui.Controls.VisualElement.IsEnabledProperty, new global::Microsoft.Maui.Controls.Binding("SelectedItem",
                    converter: (global::Microsoft.Maui.Controls.IValueConverter)GetStaticResource("IsNotNullConverter")));
                QuantityField.SetBinding(global::Retread.Mobile.Controls.FormField.ErrorLabelProperty, new global::Microsoft.Maui.Controls.Binding("Errors[Quantity]",
                    converter: (global::Microsoft.Maui.Controls.IValueConverter)GetStaticResource("ValidationFailuresConverter")));
                QuantityField.SetValue(global::Retread.Mobile.Controls.FormField.KeyboardProperty, new 
                    global::Microsoft.Maui.Converters.KeyboardTypeConverter().ConvertFromInvariantString("Numeric")
                );
                QuantityField.SetBinding(global::Retread.Mobile.Controls.FormField.ValidCharactersProperty, new global::Microsoft.Maui.Controls.Binding("ValidQuantityCharacters"));
                grid.Children.Add(QuantityField);
            }
            {
                WeightField.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 4);
                WeightField.SetBinding(global::Retread.Mobile.Controls.FormField.LabelTextProperty, new global::Microsoft.Maui.Controls.Binding("WeightLabel"));
                WeightField.SetBinding(global::Retread.Mobile.Controls.FormField.ValueTextProperty, new global::Microsoft.Maui.Controls.Binding("Weight"));
                WeightField.SetValue(global::Retread.Mobile.Controls.FormField.ValuePlaceholderProperty, "--");
                WeightField.SetValue(global::Retread.Mobile.Controls.FormField.IsRequiredProperty, true);
                WeightField.SetBinding(global::Microsoft.Maui.Controls.VisualElement.IsEnabledProperty, new global::Microsoft.Maui.Controls.Binding("SelectedItem",
                    converter: (global::Microsoft.Maui.Controls.IValueConverter)GetStaticResource("IsNotNullConverter")));
                WeightField.SetBinding(global::Retread.Mobile.Controls.FormField.ErrorLabelProperty, new global::Microsoft.Maui.Controls.Binding("Errors[Weight]",
                    converter: (global::Microsoft.Maui.Controls.IValueConverter)GetStaticResource("ValidationFailuresConverter")));
                WeightField.SetValue(global::Retread.Mobile.Controls.FormField.KeyboardProperty, new 
                    global::Microsoft.Maui.Converters.KeyboardTypeConverter().ConvertFromInvariantString("Numeric")
                );
                WeightField.SetBinding(global::Retread.Mobile.Controls.FormField.ValidCharactersProperty, new global::Microsoft.Maui.Controls.Binding("ValidWeightCharacters"));
                grid.Children.Add(WeightField);
            }
            {
                var glyphbutton = new global::Retread.Mobile.Controls.GlyphButton();
                glyphbutton.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 5);
                glyphbutton.SetValue(global::Microsoft.Maui.Controls.View.MarginProperty, new global::Microsoft.Maui.Thickness(20d));
                glyphbutton.SetBinding(global::Retread.Mobile.Controls.GlyphButton.TextProperty, new global::Microsoft.Maui.Controls.Binding("SaveItemLabel"));
                glyphbutton.SetValue(global::Retread.Mobile.Controls.GlyphButton.ButtonTypeProperty, global::Retread.Mobile.Controls.GlyphButtonType.Positive);
                glyphbutton.SetBinding(global::Retread.Mobile.Controls.GlyphButton.CommandProperty, new global::Microsoft.Maui.Controls.Binding("SaveItemCommand"));
                grid.Children.Add(glyphbutton);
            }
            {
                var boxview = new global::Microsoft.Maui.Controls.BoxView();
                boxview.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 6);
                global::Microsoft.Maui.Controls.BindableObjectExtensions.SetAppThemeColor(boxview, global::Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty,
                    (global::Microsoft.Maui.Graphics.Color)GetStaticResource("Gray2"),
                    (global::Microsoft.Maui.Graphics.Color)GetStaticResource("LightBlue"));
                boxview.SetValue(global::Microsoft.Maui.Controls.VisualElement.HeightRequestProperty, 1d);
                boxview.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Fill);
                grid.Children.Add(boxview);
            }
            {
                var label = new global::Microsoft.Maui.Controls.Label();
                label.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 7);
                label.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Center);
                label.SetValue(global::Microsoft.Maui.Controls.View.VerticalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Center);
                label.SetBinding(global::Microsoft.Maui.Controls.Label.TextProperty, new global::Microsoft.Maui.Controls.Binding("ScanOrAddItemLabel"));
                label.SetBinding(global::Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, new global::Microsoft.Maui.Controls.Binding("EnableBarcodeScanning"));
                label.Style = (global::Microsoft.Maui.Controls.Style)GetStaticResource("ListItemLargeLabelStyle");
                grid.Children.Add(label);
            }
            {
                var label = new global::Microsoft.Maui.Controls.Label();
                label.SetValue(global::Microsoft.Maui.Controls.Grid.RowProperty, 8);
                label.SetValue(global::Microsoft.Maui.Controls.Label.PaddingProperty, new global::Microsoft.Maui.Thickness(20d));
                label.SetBinding(global::Microsoft.Maui.Controls.Label.TextProperty, new global::Microsoft.Maui.Controls.Binding("LastAddedItemDetail"));
                label.SetBinding(global::Microsoft.Maui.Controls.VisualElement.IsVisibleProperty, new global::Microsoft.Maui.Controls.Binding("LastAddedItemDetail",
                    converter: (global::Microsoft.Maui.Controls.IValueConverter)GetStaticResource("IsStringNotNullOrWhiteSpaceConverter")));
                label.SetValue(global::Microsoft.Maui.Controls.View.HorizontalOptionsProperty, global::Microsoft.Maui.Controls.LayoutOptions.Fill);
                label.SetValue(global::Microsoft.Maui.Controls.Label.HorizontalTextAlignmentProperty, global::Microsoft.Maui.TextAlignment.Center);
                label.SetValue(global::Microsoft.Maui.Controls.Label.VerticalTextAlignmentProperty, global::Microsoft.Maui.TextAlignment.Center);
                label.SetValue(global::Microsoft.Maui.Controls.Label.FontSizeProperty, 13.0);
                label.SetValue(global::Microsoft.Maui.Controls.Label.FontAttributesProperty, global::Microsoft.Maui.Controls.FontAttributes.Bold);
                global::Microsoft.Maui.Controls.BindableObjectExtensions.SetAppThemeColor(label, global::Microsoft.Maui.Controls.VisualElement.BackgroundProperty,
                    (global::Microsoft.Maui.Graphics.Color)GetStaticResource("Blue"),
                    (global::Microsoft.Maui.Graphics.Color)GetStaticResource("LightBlue"));
                global::Microsoft.Maui.Controls.BindableObjectExtensions.SetAppThemeColor(label, global::Microsoft.Maui.Controls.Label.TextColorProperty,
                    (global::Microsoft.Maui.Graphics.Color)GetStaticResource("White"),
                    (global::Microsoft.Maui.Graphics.Color)GetStaticResource("Black"));
                label.SetValue(global::Microsoft.Maui.Controls.Label.FontFamilyProperty, "sans-serif");
                grid.Children.Add(label);
            }
            this.view.SetValue(global::Microsoft.Maui.Controls.ContentPage.ContentProperty, 
                grid);
        }
    }

    /// <summary>
    /// Every style, color and converter in InitializeComponent is fetched here while the page is
    /// built, so each key must already exist at that point.
    /// </summary>
    private object GetStaticResource(string key)
    {
        // Page resources are checked before application resources, so a page key shadows an
        // application key with the same name.
        if (Resources.TryGetValue(key, out var value))
            return value;
        // When Application.Current is null, the lookup falls straight through to the throw.
        if (global::Microsoft.Maui.Controls.Application.Current is { } application && application.Resources.TryGetValue(key, out value))
            return value;
        // A missing key throws instead of returning null, so a misspelled resource fails while the
        // page is built.
        throw new global::System.Collections.Generic.KeyNotFoundException($"StaticResource not found for key {key}");
    }
}
