/*
 * Wires the raw-material add-item page to its view model, then links five error cards to the view
 * model's Errors. Each OneTimeBind call pairs Errors with one view-model property and its matching
 * page element, and hands a lambda that binds the matching card.
 */
using Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;

namespace Retread.Mobile.Views.InventoryAudit.RawMaterials;

public partial class AddInventoryItemView : BaseContentPage
{
    public AddInventoryItemView(AddInventoryItemViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;

        // The view model is given the page's resource dictionary after it becomes the binding
        // context.
        viewModel.OnPageLoad(Resources);

        #region Errors
        // One collection, holding only ValidationEntry, is shared by all five card bindings.
        ICollection<Input> collection = [ValidationEntry];

        // The spread expression copies Errors into a new collection each time it runs, so a card
        // gets a snapshot rather than the live list.
        OneTimeBind(viewModel,
            vm => vm.Errors, v => v.ValidWeightCharacters,
            () => ValidWeightCharacters,
            () => [.. viewModel.Errors],
            x => ValidWeightCharactersCard.Bind(x, null, EntryValidationStates, collection));

        OneTimeBind(viewModel,
            vm => vm.Errors, v => v.SaveItemLabel,
            () => SaveItemLabel,
            () => [.. viewModel.Errors],
            x => SaveItemCard.Bind(x, null, EntryValidationStates, collection));

        OneTimeBind(viewModel,
            vm => vm.Errors, v => v.ScanOrAddItemLabel,
            () => ScanOrAddItemLabel,
            () => [.. viewModel.Errors],
            x => ScanOrAddItemCard.Bind(x, null, EntryValidationStates, collection));

        OneTimeBind(viewModel,
            vm => vm.Errors, v => v.EnableBarcodeScanning,
            () => EnableBarcodeScanning,
            () => [.. viewModel.Errors],
            x => EnableScannerCard.Bind(x, null, EntryValidationStates, collection));

        OneTimeBind(viewModel,
            vm => vm.Errors, v => v.LastAddedItemDetail,
            () => LastAddedItemDetail,
            () => [.. viewModel.Errors],
            x => LastScanCard.Bind(x, null, EntryValidationStates, collection));
        #endregion
    }
}
