/*
 * Builds or edits a transfer load-truck note between production facilities. The note type is not
 * picked directly. A pending-NRT flag, set from the stored note or the navigation parameter, takes
 * priority. Otherwise the note is an internal transfer when From and To are the same shop and a
 * plant-to-plant transfer when they differ. The storage location only matters for an internal
 * transfer. Saving rewrites the note's type, group, shops and dates every time. Only a new note
 * then opens the summary screen that matches its type.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.Utilities;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Mvvm.ViewModels.LoadTruck;

/// <summary>
/// A transfer between shops, new (the parameter: PendingNRTTransfer for casings pending NRT
/// review, else none) or to edit (the parameter: its DeliveryNoteSummary). Between two plants it
/// is a plant-to-plant transfer; within one it is an internal transfer, to a storage location of
/// the plant. Both shops are required and the date lies between today and the latest allowed.
/// </summary>
public partial class AddEditTransferViewModel : BaseValidatableViewModel<AddEditTransferViewModel>
{
    private readonly ILoadTruckDeliveryNoteService _loadTruckService;
    private readonly IMasterDataService _masterDataService;
    private readonly ILocationService _locationService;
    private readonly IUserSessionService _userSessionService;
    private LoadTruckDeliveryNote _note;
    /// <summary>
    /// Set once in OnNavigatingTo; it fixes the title, the casing group and, ahead of the shop
    /// comparison, the note type.
    /// </summary>
    private bool _isPendingNRT;

    [ObservableProperty] private RetreadShop _selectedFromShop;
    /// <summary>
    /// The To side raises StorageLocationVisible through the attribute; the From side does it in
    /// OnSelectedFromShopChanged.
    /// </summary>
    [ObservableProperty] [NotifyPropertyChangedFor(nameof(StorageLocationVisible))] private RetreadShop _selectedToShop;
    [ObservableProperty] private Location _selectedStorageLocation;
    [ObservableProperty] private DateTime _transferDate = DateTime.Today;
    [ObservableProperty] private string _specialInstruction;

    public AddEditTransferViewModel(INavigationService navigationService, ILocalizationManager localizationManager,
        ILoadTruckDeliveryNoteService loadTruckService, IMasterDataService masterDataService, ILocationService locationService,
        IUserSessionService userSessionService, IFeatureToggleService featureToggleService)
        : base(navigationService, localizationManager)
    {
        _loadTruckService = loadTruckService;
        _masterDataService = masterDataService;
        _locationService = locationService;
        _userSessionService = userSessionService;
        FromLabel = localizationManager.GetString(MessageKeys.From);
        ToLabel = localizationManager.GetString(MessageKeys.To);
        FromPlaceholder = ToPlaceholder = localizationManager.GetString(MessageKeys.lblSelectSite);
        StorageLocationLabel = StorageLocationPlaceholder = localizationManager.GetString(MessageKeys.StorageLocation);
        TransferDateLabel = localizationManager.GetString(MessageKeys.TransferDate);
        SpecialInstructionLabel = localizationManager.GetString(MessageKeys.lblSpecialInstruction);
        // The latest transfer date is seven days ahead when the toggle is on, otherwise one year;
        // the date validator uses it as its upper bound.
        TransferDateMaximum = featureToggleService.FeatureIsEnabled(FeatureToggles.RequestedDeliveryDateSevenDays) ? DateTime.Today.AddDays(7) : DateTime.Today.AddYears(1);
    }

    public string FromLabel { get; }
    public string FromPlaceholder { get; }
    public string ToLabel { get; }
    public string ToPlaceholder { get; }
    public string StorageLocationLabel { get; }
    public string StorageLocationPlaceholder { get; }
    public string TransferDateLabel { get; }
    /// <summary>
    /// Captured when the view model is built, so a page left open past midnight still allows the
    /// earlier day.
    /// </summary>
    public DateTime TransferDateMinimum { get; } = DateTime.Today;
    public DateTime TransferDateMaximum { get; }
    public string SpecialInstructionLabel { get; }
    public int SpecialInstructionMaxLength => LoadTruckDocumentItems.SpecialInstructionMaxLength;

    /// <summary>A transfer within one plant goes to one of its storage locations.</summary>
    public bool StorageLocationVisible => SelectedToShop != null && SelectedToShop.Id == SelectedFromShop?.Id;

    /// <summary>
    /// Example: From shop 5 and To shop 5 give InternalTransfer, and From 5 and To 8 give
    /// PlantToPlantTransfer. The pending flag overrides both. Because the value is read on each
    /// save, changing the To shop of a stored internal transfer turns it into a plant-to-plant
    /// transfer.
    /// </summary>
    private DeliveryNoteType Type => _isPendingNRT ? DeliveryNoteType.PendingNRTTransfer
        : StorageLocationVisible ? DeliveryNoteType.InternalTransfer : DeliveryNoteType.PlantToPlantTransfer;

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        if (parameter is DeliveryNoteSummary summary && await _loadTruckService.GetLocalLoadTruckDeliveryNoteByIdAsync(summary.Id) is { } note)
        {
            _note = note;
            _isPendingNRT = note.DeliveryNoteType == DeliveryNoteType.PendingNRTTransfer;
            var shops = await _masterDataService.GetRetreadShopsAsync();
            // A note without an origin shop shows its retread shop as From.
            SelectedFromShop = shops.FirstOrDefault(x => x.Id == (note.OriginShopId ?? note.RetreadShopId));
            SelectedToShop = shops.FirstOrDefault(x => x.Id == note.DestinationShopId);
            // The location is looked up only when both ids are present. An id that is not among
            // the destination shop's locations leaves it empty.
            SelectedStorageLocation = note.DestinationShopId == null || note.DestinationLocationId == null ? null
                : (await _locationService.GetLocationsByRetreadShopIdAsync(note.DestinationShopId.Value)).FirstOrDefault(x => x.Id == note.DestinationLocationId);
            // A past or missing date is raised to today so the note passes the date rule; for
            // example, a note dated yesterday opens with today. A null date compares false and
            // also gives today.
            TransferDate = note.DeliveryDate > TransferDateMinimum ? note.DeliveryDate.Value : TransferDateMinimum;
            SpecialInstruction = note.SpecialInstruction;
        }
        else
        {
            // Only the PendingNRTTransfer value starts a pending-NRT transfer; any other or
            // missing parameter starts a regular one.
            _isPendingNRT = parameter is DeliveryNoteType.PendingNRTTransfer;
            // The user's site is proposed as From; with no site in the context, nothing matches
            // and From stays empty.
            SelectedFromShop = (await _masterDataService.GetRetreadShopsAsync(x => x.Id == _userSessionService.CurrentUserContext.SiteId)).FirstOrDefault();
        }

        // The title is set after both branches, because it depends on _isPendingNRT, which each
        // branch sets.
        PageTitle = LocalizationManager.GetString(_isPendingNRT ? MessageKeys.PendingNRTTransfer : MessageKeys.lblTransfer);
        return await base.OnNavigatingTo(parameter);
    }

    protected override void SetupSynchronousValidators(AbstractValidator<AddEditTransferViewModel> validator)
    {
        validator.RuleFor(x => x.SelectedFromShop).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.errTransferFromSiteRequired));
        validator.RuleFor(x => x.SelectedToShop).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.errTransferToSiteRequired));
        // Both bounds are date-only values taken from today, and both are inclusive.
        validator.RuleFor(x => x.TransferDate).InclusiveBetween(TransferDateMinimum, TransferDateMaximum)
            .WithMessage(LocalizationManager.GetString(MessageKeys.errInvalidDeliveryDate));
        validator.RuleFor(x => x.SpecialInstruction).MaximumLength(SpecialInstructionMaxLength)
            .WithMessage(LocalizationManager.GetString(MessageKeys.errInvalidSpecialInstruction));
    }

    /// <summary>Saves the transfer; a new one then opens, ready for its casings.</summary>
    [RelayCommand]
    private async Task SaveDeliveryNoteAsync()
    {
        EnableValidation = true;
        if (await HasErrorsAsync())
        {
            return;
        }

        var isNew = _note == null;
        // A new note receives only its id and creation time here; every other field below is
        // written on each save, new or edited.
        _note ??= new LoadTruckDeliveryNote { Id = UniqueIdGenerator.GetUniqueId(), CreatedAt = DateTime.UtcNow };
        _note.DeliveryNoteType = Type;
        _note.CasingGroup = _isPendingNRT ? CasingGroup.PendingNRT : CasingGroup.Casing;
        // The From shop becomes both the retread shop and the origin of the note.
        _note.RetreadShopId = SelectedFromShop.Id;
        _note.OriginShopId = SelectedFromShop.Id;
        _note.DestinationShopId = SelectedToShop.Id;
        // A location is stored only for an internal transfer and cleared otherwise, even if one
        // was picked earlier. No rule requires one, so an internal transfer may be saved without
        // it.
        _note.DestinationLocationId = StorageLocationVisible ? (int?)SelectedStorageLocation?.Id : null;
        _note.DeliveryDate = TransferDate;
        _note.RequestDeliveryDate = TransferDate;
        _note.SpecialInstruction = SpecialInstruction;
        await _loadTruckService.AddUpdateLoadTruckDeliveryNoteAsync(_note);

        // Popping first means a new note's summary replaces this page, and an edited note returns
        // to its existing summary.
        await NavigationService.PopAsync();
        if (isNew)
        {
            var summary = await _loadTruckService.AugmentDeliveryNote(_note);
            // Any type other than the two named, including PendingNRTTransfer, opens the
            // pending-NRT summary.
            await (summary.DeliveryNoteType switch
            {
                DeliveryNoteType.InternalTransfer => NavigationService.PushAsync<LoadTruckInternalTransferSummaryViewModel, DeliveryNoteSummary>(summary),
                DeliveryNoteType.PlantToPlantTransfer => NavigationService.PushAsync<LoadTruckPlantToPlantTransferSummaryViewModel, DeliveryNoteSummary>(summary),
                _ => NavigationService.PushAsync<LoadTruckPendingNRTTransferSummaryViewModel, DeliveryNoteSummary>(summary),
            });
        }
    }

    [RelayCommand]
    private async Task SearchForFromShopAsync() => SelectedFromShop = await SelectShopAsync() ?? SelectedFromShop;

    [RelayCommand]
    private void ClearFromShop() => SelectedFromShop = null;

    [RelayCommand]
    private async Task SearchForToShopAsync() => SelectedToShop = await SelectShopAsync() ?? SelectedToShop;

    [RelayCommand]
    private void ClearToShop() => SelectedToShop = null;

    [RelayCommand]
    private async Task SearchForStorageLocationAsync()
    {
        // Reads the To shop's id, so it needs a To shop to be chosen; the visibility rule only
        // shows the location for a chosen To shop.
        var locations = await _locationService.GetLocationsByRetreadShopIdAsync(SelectedToShop.Id);
        // The sheet returns the chosen name. Cancelling, or a name matching no location, keeps the
        // current one; with duplicate names the first match is taken.
        var name = await NavigationService.ShowActionSheetAsync(StorageLocationLabel, locations.Select(x => x.Name).ToArray());
        SelectedStorageLocation = locations.FirstOrDefault(x => x.Name == name) ?? SelectedStorageLocation;
    }

    [RelayCommand]
    private void ClearStorageLocation() => SelectedStorageLocation = null;

    /// <summary>
    /// Generated hook for the From shop; it is needed because StorageLocationVisible compares both
    /// shops.
    /// </summary>
    partial void OnSelectedFromShopChanged(RetreadShop value) => OnPropertyChanged(nameof(StorageLocationVisible));

    /// <summary>
    /// Both From and To are picked from production facilities only.
    /// </summary>
    private Task<RetreadShop> SelectShopAsync() => NavigationService.PushModalAsync<SiteSelectionViewModel, byte?, RetreadShop>(ShopTypeIds.ProductionFacility);
}
