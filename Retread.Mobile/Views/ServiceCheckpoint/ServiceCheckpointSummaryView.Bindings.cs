/*
 * Builds the MAUI Binding objects for the service checkpoint summary page, with paths resolved
 * against the page's binding context. Two helpers form the paths: PageBinding uses a view-model
 * property name as is, and CasingBinding prefixes it with the scanned-casing property so the
 * binding reads from that nested object. Each getter returns a new Binding on every access.
 */
using Microsoft.Maui.Controls;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;

namespace Retread.Mobile.Views.ServiceCheckpoint;

public partial class ServiceCheckpointSummaryView : BaseContentPage
{
    /// <summary>
    /// nameof keeps these path segments in step if the view-model properties are renamed.
    /// </summary>
    private const string ScannedCasingPath = nameof(ServiceCheckpointSummaryViewModel.ScannedCasing);
    private const string ServiceListItemsPath = nameof(ServiceCheckpointSummaryViewModel.ServiceListItems);

    private static Binding PageBinding(string property) => new(property);

    /// <summary>
    /// nameof yields only the final identifier, so the prefix is added here; for example, passing
    /// "Barcode" gives the path "ScannedCasing.Barcode".
    /// </summary>
    private static Binding CasingBinding(string property) => new($"{ScannedCasingPath}.{property}");

    // Toolbar
    private static Binding ShowPageOptionsCommandBinding =>
        PageBinding(nameof(ServiceCheckpointSummaryViewModel.ShowPageOptionsCommand));

    // Casing header
    private static Binding BarcodeBinding => CasingBinding(nameof(ServiceCheckpointCasing.Barcode));

    private static Binding ItemCodeBinding => CasingBinding(nameof(ServiceCheckpointCasing.ItemCode));

    private static Binding AccountLocationBinding => CasingBinding(nameof(ServiceCheckpointCasing.AccountLocation));

    private static Binding WorkOrderDetailsBinding => CasingBinding(nameof(ServiceCheckpointCasing.WorkOrderDetails));

    // Remaining tread depth
    private static Binding RtdBinding => CasingBinding(nameof(ServiceCheckpointCasing.RTD));

    /// <summary>
    /// The label text comes from the view model, while the value itself comes from the casing.
    /// </summary>
    private static Binding RtdLabelBinding =>
        PageBinding(nameof(ServiceCheckpointSummaryViewModel.RtdLabel));

    // Tire details
    private static Binding TireDetailsBinding => CasingBinding(nameof(ServiceCheckpointCasing.TireDetails));

    // DOT age
    private static Binding DotAgeBinding => CasingBinding(nameof(ServiceCheckpointCasing.DotAge));

    private static Binding DotAgeLabelBinding =>
        PageBinding(nameof(ServiceCheckpointSummaryViewModel.DotAgeLabel));

    // Times retreaded
    private static Binding LifeBinding => CasingBinding(nameof(ServiceCheckpointCasing.Life));

    private static Binding TimesRetreadedLabelBinding =>
        PageBinding(nameof(ServiceCheckpointSummaryViewModel.TimesRetreadedLabel));

    // Services
    private static Binding AddServiceLabelBinding =>
        PageBinding(nameof(ServiceCheckpointSummaryViewModel.AddServiceLabel));

    private static Binding AddServiceCommandBinding =>
        PageBinding(nameof(ServiceCheckpointSummaryViewModel.AddServiceCommand));

    private static Binding EmptyListLabelBinding =>
        PageBinding(nameof(ServiceCheckpointSummaryViewModel.EmptyListLabel));

    /// <summary>
    /// Gives the path "ServiceListItems.Count"; the "Count" segment is a literal, so nameof does
    /// not check it.
    /// </summary>
    private static Binding ServiceListCountBinding => new($"{ServiceListItemsPath}.Count");

    /// <summary>
    /// Reuses the same constant as the Count path, so both bindings point at one list.
    /// </summary>
    private static Binding ServiceListItemsBinding => PageBinding(ServiceListItemsPath);

    private static Binding GoToEditCommandBinding =>
        PageBinding(nameof(ServiceCheckpointSummaryViewModel.GoToEditCommand));
}
