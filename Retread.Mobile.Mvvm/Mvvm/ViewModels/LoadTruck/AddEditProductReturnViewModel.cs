/*
 * Builds or edits a product-return load-truck note whose destination must be a point-of-sale
 * store. On navigation it loads the point-of-sale shops once, then fills the fields either from
 * the stored note or, for a new return, from the user's default-store setting. The validators
 * require a store and cap the special instruction. Saving creates the note on first save, copies
 * the form into it, stores it and leaves the page. Only a new note then opens its summary screen,
 * where casings are scanned.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.Utilities;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Mvvm.ViewModels.LoadTruck;

/// <summary>
/// A return of casings from the user's site to a store, returned today by the user; new (no
/// parameter: the user's default store is proposed) or to edit (the parameter: its
/// DeliveryNoteSummary). The store is required.
/// </summary>
public partial class AddEditProductReturnViewModel : BaseValidatableViewModel<AddEditProductReturnViewModel>
{
    private readonly ILoadTruckDeliveryNoteService _loadTruckService;
    private readonly IMasterDataService _masterDataService;
    private readonly IUserSessionService _userSessionService;
    private readonly IUserSettingsService _userSettingsService;
    /// <summary>
    /// Null until OnNavigatingTo finds a stored note; the save command treats null as a new return
    /// and keeps the created note here afterwards.
    /// </summary>
    private LoadTruckDeliveryNote _note;

    [ObservableProperty] private RetreadShop _selectedStore;
    [ObservableProperty] private DateTime _returnDate = DateTime.Today;
    [ObservableProperty] private string _specialInstruction;

    public AddEditProductReturnViewModel(INavigationService navigationService, ILocalizationManager localizationManager,
        ILoadTruckDeliveryNoteService loadTruckService, IMasterDataService masterDataService, IUserSessionService userSessionService,
        IUserSettingsService userSettingsService)
        : base(navigationService, localizationManager)
    {
        _loadTruckService = loadTruckService;
        _masterDataService = masterDataService;
        _userSessionService = userSessionService;
        _userSettingsService = userSettingsService;
        PageTitle = localizationManager.GetString(MessageKeys.ProductReturn);
        StoreLabel = localizationManager.GetString(MessageKeys.lblSelectStore);
        ReturnDateLabel = localizationManager.GetString(MessageKeys.ReturnDate);
        ReturnedByLabel = localizationManager.GetString(MessageKeys.ReturnedBy);
        SpecialInstructionLabel = localizationManager.GetString(MessageKeys.lblSpecialInstruction);
        var user = userSessionService.CurrentUserContext.User;
        // Trim removes the space left between the two parts when one of them is empty.
        ReturnedBy = $"{user.FirstName.ProperCase()} {user.LastName.ProperCase()}".Trim();
    }

    public string StoreLabel { get; }
    public string ReturnDateLabel { get; }
    public string ReturnedByLabel { get; }
    public string ReturnedBy { get; }
    public string SpecialInstructionLabel { get; }
    public int SpecialInstructionMaxLength => LoadTruckDocumentItems.SpecialInstructionMaxLength;

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // Both branches pick the store from this list only. A stored note whose destination is not
        // a point-of-sale shop therefore opens with no store, and the store rule blocks saving
        // until one is chosen.
        var stores = await _masterDataService.GetRetreadShopsAsync(x => x.ShopTypeId == ShopTypeIds.PoS);
        // A parameter that is not a summary, or whose id is not found on the device, falls through
        // to the new-return branch.
        if (parameter is DeliveryNoteSummary summary && await _loadTruckService.GetLocalLoadTruckDeliveryNoteByIdAsync(summary.Id) is { } note)
        {
            _note = note;
            SelectedStore = stores.FirstOrDefault(x => x.Id == note.DestinationShopId);
            // A note without a delivery date shows today.
            ReturnDate = note.DeliveryDate ?? DateTime.Today;
            SpecialInstruction = note.SpecialInstruction;
        }
        else
        {
            var storeId = await _userSettingsService.GetDefaultStoreSettingAsync(_userSessionService.CurrentUserContext.User.Id);
            // The setting is compared with the string form of each id; with no setting or no
            // matching shop, no store is proposed.
            SelectedStore = stores.FirstOrDefault(x => x.Id.ToString() == storeId);
        }

        return await base.OnNavigatingTo(parameter);
    }

    protected override void SetupSynchronousValidators(AbstractValidator<AddEditProductReturnViewModel> validator)
    {
        validator.RuleFor(x => x.SelectedStore).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.errStoreRequired));
        // The limit comes from the shared load-truck constant that the view also reads through
        // SpecialInstructionMaxLength.
        validator.RuleFor(x => x.SpecialInstruction).MaximumLength(SpecialInstructionMaxLength)
            .WithMessage(LocalizationManager.GetString(MessageKeys.errInvalidSpecialInstruction));
    }

    /// <summary>Saves the return; a new one then opens, ready for its casings.</summary>
    [RelayCommand]
    private async Task SaveProductReturnAsync()
    {
        EnableValidation = true;
        if (await HasErrorsAsync())
        {
            return;
        }

        var isNew = _note == null;
        // With no site in the user context, 0 is written as both the retread shop and the origin.
        var siteId = _userSessionService.CurrentUserContext.SiteId ?? 0;
        // Only a new note gets these fixed fields; an edited note keeps its own id, type, group,
        // shop ids and creation time.
        _note ??= new LoadTruckDeliveryNote
        {
            Id = UniqueIdGenerator.GetUniqueId(),
            DeliveryNoteType = DeliveryNoteType.ProductReturn,
            CasingGroup = CasingGroup.ProductReturn,
            RetreadShopId = siteId,
            OriginShopId = siteId,
            CreatedAt = DateTime.UtcNow,
        };
        _note.DestinationShopId = SelectedStore.Id;
        _note.DeliveryDate = ReturnDate;
        // Both the delivery and the requested delivery date take the return date.
        _note.RequestDeliveryDate = ReturnDate;
        _note.SpecialInstruction = SpecialInstruction;
        await _loadTruckService.AddUpdateLoadTruckDeliveryNoteAsync(_note);

        // The edit page is popped before the summary is pushed, so the summary takes its place. An
        // edited note returns to the summary it came from, which reads the note again when it
        // reappears.
        await NavigationService.PopAsync();
        if (isNew)
        {
            await NavigationService.PushAsync<LoadTruckProductReturnSummaryViewModel, DeliveryNoteSummary>(await _loadTruckService.AugmentDeliveryNote(_note));
        }
    }

    /// <summary>
    /// The picker offers point-of-sale shops only; a cancelled pick returns null and keeps the
    /// current store.
    /// </summary>
    [RelayCommand]
    private async Task SearchForStoreAsync()
        => SelectedStore = await NavigationService.PushModalAsync<SiteSelectionViewModel, byte?, RetreadShop>(ShopTypeIds.PoS) ?? SelectedStore;

    [RelayCommand]
    private void ClearStore() => SelectedStore = null;
}
