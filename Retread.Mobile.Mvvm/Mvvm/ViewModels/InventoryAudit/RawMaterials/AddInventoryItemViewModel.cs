/*
 * Records one raw-material count for an audit. The item comes from a barcode (passed in on
 * navigation, or scanned here while nothing is picked) or from the modal search page, and
 * SelectItem then raises FocusQuantity. SaveItem validates the form. It offers to add an item the
 * audit lacks as a local snapshot detail, stores the count, shows it as the last added line,
 * clears the form and raises ItemSaved. EnableValidation is off until a save is attempted and is
 * turned off again by each clear.
 */
using System.Globalization;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;

/// <summary>
/// Counts one raw material into an audit: the item is scanned or searched, then its quantity and
/// weight are entered (each must be more than zero). An item the audit did not list is added to
/// it once the user agrees. Without the server the count waits on this device to sync.
/// </summary>
public partial class AddInventoryItemViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IInventorySnapshotService inventorySnapshotService,
    IMasterDataService masterDataService,
    ICachedMasterDataProvider cachedMasterData,
    IUserSessionService userSessionService) : BaseValidatableViewModel<AddInventoryItemViewModel>(navigationService, localizationManager)
{
    /// <summary>
    /// The audit being counted, set on navigation. Its Id keys the item check and both inserts.
    /// </summary>
    private InventorySnapshot _snapshot = null!;
    /// <summary>
    /// The barcode the list page scanned, or null when the count was started by hand. It is handled
    /// once, on arrival.
    /// </summary>
    private string? _scannedBarcode;

    /// <summary>
    /// Raised after a count is stored and the form cleared.
    /// </summary>
    public event EventHandler? ItemSaved;

    /// <summary>
    /// Raised every time an item is picked, whether by scan or by search.
    /// </summary>
    public event EventHandler? FocusQuantity;

    [ObservableProperty]
    private RetreadShop _site = null!;

    /// <summary>
    /// Picking or clearing an item also changes SelectedItemIsDeleted and EnableBarcodeScanning.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SelectedItemIsDeleted), nameof(EnableBarcodeScanning))]
    private RawMaterialSearchListItemViewModel? _selectedItem;

    [ObservableProperty]
    private string? _quantity;

    [ObservableProperty]
    private string? _weight;

    [ObservableProperty]
    private string? _lastAddedItemDetail;

    public bool SelectedItemIsDeleted => SelectedItem?.IsDeleted == true;

    /// <summary>A scan picks the item while none is picked.</summary>
    public bool EnableBarcodeScanning => SelectedItem == null;

    /// <summary>Up to two decimals.</summary>
    public string ValidQuantityCharacters => @"^[0-9]{0,5}([.][0-9]{0,2})?$";
    /// <summary>
    /// Same pattern as quantity: at most five whole digits and two decimals. For example, 12345.67
    /// matches and 123456 does not; an empty string also matches.
    /// </summary>
    public string ValidWeightCharacters => @"^[0-9]{0,5}([.][0-9]{0,2})?$";

    public string ItemLabel => LocalizationManager.GetString(MessageKeys.Item);
    public string InactiveItemLabel => LocalizationManager.GetString(MessageKeys.InactiveItem);
    public string QuantityLabel => LocalizationManager.GetString(MessageKeys.Quantity);
    public string WeightLabel => LocalizationManager.GetString(MessageKeys.Weight);
    public string SaveItemLabel => LocalizationManager.GetString(MessageKeys.SaveItem);
    public string ScanOrAddItemLabel => LocalizationManager.GetString(MessageKeys.ScanOrAddItem);

    /// <summary>The parameter names the audit and, when the count starts from a scan, the barcode.</summary>
    public override Task<bool> OnNavigatingTo(object parameter)
    {
        // The parameter is a tuple of the review parameters and the barcode. AddNew on the list
        // page passes null as the barcode.
        var (audit, barcode) = ((InventoryReviewViewModelParameters, string))parameter;
        Site = audit.Site!;
        _snapshot = audit.Snapshot!;
        _scannedBarcode = barcode;
        PageTitle = LocalizationManager.GetString(MessageKeys.AddInventory);
        return base.OnNavigatingTo(parameter);
    }

    public override async Task OnNavigatedTo()
    {
        await base.OnNavigatedTo();
        // A pending barcode is handled after the base arrival step. With none, the form stays
        // empty.
        if (_scannedBarcode != null)
        {
            await HandleBarcodeScan(_scannedBarcode);
        }
    }

    [RelayCommand]
    private async Task HandleBarcodeScan(string barcode)
    {
        // Looks the barcode up through the search page's shared helper for this site and takes the
        // first match. No match shows the barcode in a not-found dialog and leaves the selection
        // unchanged.
        var item = (await RawMaterialSearchViewModel.GetRawMaterialsAsync(masterDataService, cachedMasterData, Site.Id, [barcode])).FirstOrDefault();
        if (item == null)
        {
            await NavigationService.ShowDialogAsync($"{LocalizationManager.GetString(MessageKeys.Barcode)}: {barcode}", LocalizationManager.GetString(MessageKeys.InventoryTreadNotFound));
            return;
        }

        SelectItem(item);
    }

    [RelayCommand]
    private async Task SearchForItem()
    {
        // If the search is closed without a pick it returns null, and the current selection stays.
        var item = await NavigationService.PushModalAsync<RawMaterialSearchViewModel, RetreadShop, RawMaterialSearchListItemViewModel>(Site);
        if (item != null)
        {
            SelectItem(item);
        }
    }

    [RelayCommand]
    private void ClearSelectedItem()
    {
        // Validation is switched off before the fields are nulled and their error lists emptied,
        // so the cleared form shows no errors.
        EnableValidation = false;
        SelectedItem = null;
        Quantity = null;
        Weight = null;
        Errors[nameof(SelectedItem)] = Errors[nameof(Quantity)] = Errors[nameof(Weight)] = [];
    }

    [RelayCommand]
    private async Task SaveItem()
    {
        // From here on errors are shown. If any rule fails, nothing is stored.
        EnableValidation = true;
        if (await HasErrorsAsync())
        {
            return;
        }

        var item = SelectedItem!;
        // An item the audit has no detail for needs the user's consent, and No stores nothing. Yes
        // first inserts a snapshot detail for the item at this site, so the count that follows
        // belongs to a line of the audit.
        if (!await inventorySnapshotService.HasPCTInventorySnapshotDetailAsync(_snapshot.Id, item.PCTBrandPatternWidthId, item.CushionGumId))
        {
            if (!await NavigationService.ShowConfirmationAsync(
                    $"{item.Description}\n{LocalizationManager.GetString(MessageKeys.PctNotInSnapshotMessage)}",
                    LocalizationManager.GetString(MessageKeys.PctNotInSnapshotTitle),
                    LocalizationManager.GetString(MessageKeys.Yes),
                    LocalizationManager.GetString(MessageKeys.No)))
            {
                return;
            }

            await inventorySnapshotService.InsertSnapshotDetailAsync(new PCTInventorySnapshotDetailLocal
            {
                SnapshotId = _snapshot.Id,
                RetreadShopId = Site.Id,
                PCTBrandPatternWidthId = item.PCTBrandPatternWidthId,
                CushionGumId = item.CushionGumId,
            });
        }

        // The signed-in user is both creator and updater of the new count.
        var username = userSessionService.CurrentUserContext.User.Username;
        var count = new PCTInventoryDetailLocal
        {
            SnapshotId = _snapshot.Id,
            PCTBrandPatternWidthId = item.PCTBrandPatternWidthId,
            CushionGumId = item.CushionGumId,
            Quantity = decimal.Parse(Quantity!, CultureInfo.InvariantCulture),
            Weight = decimal.Parse(Weight!, CultureInfo.InvariantCulture),
            CreatedBy = username,
            UpdatedBy = username,
        };
        // The count is stored through the service; the list page syncs waiting counts when it is
        // shown again.
        await inventorySnapshotService.InsertInventoryDetailAsync(count);
        // An item with no cushion gum uses the tread wording, any other the item wording. Figures
        // use two decimals with group separators, so 1234.5 shows as 1,234.50 in an English
        // culture.
        LastAddedItemDetail = $"{LocalizationManager.GetString(item.CushionGumId == null ? MessageKeys.LastAddedTreadWithWeight : MessageKeys.LastAddedItemWithWeight)}: "
            + $"{item.Barcode} {item.Description}, {count.Quantity:#,##0.00} / {count.Weight:#,##0.00}";
        // The form is cleared after the summary line is set, so the line stays while the fields
        // are ready for the next item.
        ClearSelectedItem();
        ItemSaved?.Invoke(this, EventArgs.Empty);
    }

    protected override void SetupSynchronousValidators(AbstractValidator<AddInventoryItemViewModel> validator)
    {
        validator.RuleFor(x => x.SelectedItem).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.RequiredField));
        // CascadeMode.Stop makes an empty value report only the required-field message, not also
        // the invalid-entry one.
        validator.RuleFor(x => x.Quantity).Cascade(CascadeMode.Stop).NotEmpty().WithMessage(LocalizationManager.GetString(MessageKeys.RequiredField))
            .Must(IsMoreThanZero).WithMessage(LocalizationManager.GetString(MessageKeys.InvalidEntry));
        validator.RuleFor(x => x.Weight).Cascade(CascadeMode.Stop).NotEmpty().WithMessage(LocalizationManager.GetString(MessageKeys.RequiredField))
            .Must(IsMoreThanZero).WithMessage(LocalizationManager.GetString(MessageKeys.InvalidEntry));
    }

    /// <summary>
    /// Only values above zero pass, parsed in the invariant culture. For example, "0.00" and "-1"
    /// fail and "0.01" passes; null or text that does not parse fails too.
    /// </summary>
    private static bool IsMoreThanZero(string? value)
        => decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out var number) && number > 0;

    private void SelectItem(RawMaterialSearchListItemViewModel item)
    {
        // Setting the item also turns barcode scanning off until the item is cleared.
        SelectedItem = item;
        FocusQuantity?.Invoke(this, EventArgs.Empty);
    }
}
