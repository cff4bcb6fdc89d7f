/*
 * Builds, in code rather than markup, the row template for the scanned barcode list. Each row is a
 * grid bound to its item view model, showing the barcode, an invalid-scan section, a block of
 * casing details and a busy spinner. The template factory runs once per created row, so every row
 * gets its own controls and converter instances. CreateDetailLabel makes the detail labels,
 * binding a label's text and, when a converter is given, its visibility to the same path.
 */
using CommunityToolkit.Maui.Converters;
using Retread.Mobile.Mvvm.ViewModels.TireInquiry;
using System.Diagnostics;

namespace Retread.Mobile.Views.TireInquiry;

#region Code-behind Class

public partial class ScannedBarcodeListView : BaseContentPage
{
    private static DataTemplate CreateScannedBarcodeItemTemplate() => new(() =>
    {
        // The grid has no row or column definitions, so every child added below shares the single
        // default cell.
        var itemGrid = new Grid
        {
            Padding = 10,
            RowSpacing = 4
        };
        // Each row takes its background from its own item, so rows can be colored one by one.
        itemGrid.SetBinding(VisualElement.BackgroundColorProperty,
            nameof(ScannedBarcodeListItemViewModel.BackgroundColor));

        var processingIndicator = new ActivityIndicator
        {
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Start
        };
        // The spinner runs only while the item reports IsProcessing.
        processingIndicator.SetBinding(ActivityIndicator.IsRunningProperty,
            nameof(ScannedBarcodeListItemViewModel.IsProcessing));

        var barcodeLabel = new Label { FontAttributes = FontAttributes.Bold, FontSize = 16 };
        barcodeLabel.SetBinding(Label.TextProperty, nameof(ScannedBarcodeListItemViewModel.Barcode));

        var invalidLayout = new VerticalStackLayout { Spacing = 2 };
        // Shown only when IsValid is false: the converter turns false into true, so a valid scan
        // hides this section.
        invalidLayout.SetBinding(VisualElement.IsVisibleProperty,
            nameof(ScannedBarcodeListItemViewModel.IsValid),
            converter: new InvertedBoolConverter());

        var invalidBarcodeLabel = new Label { TextColor = Colors.Red };
        // An invalid row shows the barcode twice, bold at the top and again in red here, followed
        // by the status message.
        invalidBarcodeLabel.SetBinding(Label.TextProperty, nameof(ScannedBarcodeListItemViewModel.Barcode));

        var statusMessageLabel = new Label { TextColor = Colors.Gray };
        statusMessageLabel.SetBinding(Label.TextProperty,
            nameof(ScannedBarcodeListItemViewModel.StatusMessage));

        invalidLayout.Add(invalidBarcodeLabel);
        invalidLayout.Add(statusMessageLabel);

        var casingLayout = new VerticalStackLayout { Spacing = 2 };

        var rejectedLabel = new Label { Text = "Rejected", TextColor = Colors.Red, FontAttributes = FontAttributes.Bold };
        // Dotted paths resolve against the row's item view model. If Casing is null the binding
        // falls back, so this label stays hidden and the detail labels show no value.
        rejectedLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Casing.IsRejected") { FallbackValue = false });

        var productionResultLabel = new Label();
        productionResultLabel.SetBinding(Label.TextProperty, "Casing.ProductionResult",
            stringFormat: "Production Result: {0}");

        var casingBarcodeLabel = new Label();
        // Binds the item's own Barcode rather than a Casing path, so this line does not depend on
        // Casing being set.
        casingBarcodeLabel.SetBinding(Label.TextProperty, nameof(ScannedBarcodeListItemViewModel.Barcode),
            stringFormat: "Barcode: {0}");

        var itemCodeLabel = CreateDetailLabel("Casing.ItemCode", "Item Code: {0}",
            new IsStringNotNullOrEmptyConverter());

        var entryNumberLabel = CreateDetailLabel(nameof(ScannedBarcodeListItemViewModel.EntryNumber),
            "Entry: {0}");

        var accountLocationLabel = CreateDetailLabel("Casing.AccountLocation", "Account: {0}",
            new IsStringNotNullOrEmptyConverter());

        // Uses a plain not-null check instead of the string check used for the other detail
        // labels, so any non-null value shows it.
        var workOrderLabel = CreateDetailLabel("Casing.WorkOrderNumber", "Work Order: {0}",
            new IsNotNullConverter());

        var lineNumberLabel = CreateDetailLabel("Casing.LineNumber", "Line: {0}");

        var accountTypeLabel = CreateDetailLabel("Casing.AccountType", "Account Type: {0}",
            new IsStringNotNullOrEmptyConverter());

        var tireSizeBrandPatternLabel = CreateDetailLabel(
            nameof(ScannedBarcodeListItemViewModel.TireSizeBrandPattern), "{0}");

        var retreadPatternWidthLabel = CreateDetailLabel(
            nameof(ScannedBarcodeListItemViewModel.RetreadPatternWidth), "{0}");

        var rejectCauseLabel = CreateDetailLabel("Casing.RejectCause", "Reject Cause: {0}");

        var casingStatusLabel = CreateDetailLabel("Casing.Status", "Status: {0}");

        casingLayout.Add(rejectedLabel);
        casingLayout.Add(productionResultLabel);
        casingLayout.Add(casingBarcodeLabel);
        casingLayout.Add(itemCodeLabel);
        casingLayout.Add(entryNumberLabel);
        casingLayout.Add(accountLocationLabel);
        casingLayout.Add(workOrderLabel);
        casingLayout.Add(lineNumberLabel);
        casingLayout.Add(accountTypeLabel);
        casingLayout.Add(tireSizeBrandPatternLabel);
        casingLayout.Add(retreadPatternWidthLabel);
        casingLayout.Add(rejectCauseLabel);
        casingLayout.Add(casingStatusLabel);

        var contentLayout = new VerticalStackLayout { Spacing = 4 };
        contentLayout.Add(barcodeLabel);
        contentLayout.Add(invalidLayout);
        contentLayout.Add(casingLayout);

        // Added after the content so the spinner draws above it in the shared cell, pinned to the
        // top-right corner by its layout options.
        itemGrid.Add(contentLayout);
        itemGrid.Add(processingIndicator);

        // A list's rows are cells.
        return new ViewCell { View = itemGrid };
    });

    /// <summary>
    /// The converter turns the bound value into visibility. For example, an empty ItemCode with
    /// IsStringNotNullOrEmptyConverter gives false and hides the label. Without a converter,
    /// visibility is never bound and the label stays visible whatever the value.
    /// </summary>
    private static Label CreateDetailLabel(string path, string stringFormat,
        IValueConverter? visibilityConverter = null)
    {
        var label = new Label { FontSize = 14 };

        if (visibilityConverter != null)
            label.SetBinding(VisualElement.IsVisibleProperty, path, converter: visibilityConverter);

        label.SetBinding(Label.TextProperty, path, stringFormat: stringFormat);

        return label;
    }
}

#endregion
