/*
 * Creates or edits a delivery note stored through the local load-truck service. OnNavigatingTo
 * either loads an existing note by its summary's id and fills every field, or preselects a site.
 * The commands let the user change the site, fleet or dealer, customer and driver.
 * SaveDeliveryNoteAsync validates, builds a new note when none was loaded and copies the fields
 * onto it. It then stores the note and pops the form. A new note then opens on its summary page.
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
using Retread.Mobile.Mvvm.ViewModels.Popups;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Mvvm.ViewModels.LoadTruck;

/// <summary>
/// A delivery note to a customer, new (the parameter: the site to deliver from, or none) or to
/// edit (the parameter: its DeliveryNoteSummary): the site, the date, fleet or dealer and the
/// customer's location, the driver and a special instruction. The site and the customer are
/// required, and the date lies between today and the latest allowed.
/// </summary>
public partial class AddEditDeliveryNoteViewModel : BaseValidatableViewModel<AddEditDeliveryNoteViewModel>
{
    private readonly ILoadTruckDeliveryNoteService _loadTruckService;
    private readonly IMasterDataService _masterDataService;
    private readonly IAccountService _accountService;
    private readonly IUserSessionService _userSessionService;
    /// <summary>
    /// Null for a new note. It is set when an existing note loads or on the first save, and the
    /// save uses it to tell new from existing.
    /// </summary>
    private LoadTruckDeliveryNote _note;

    [ObservableProperty] private RetreadShop _selectedShop;
    [ObservableProperty] private DateTime _deliveryDate = DateTime.Today;
    [ObservableProperty] private RadioOptionViewModel _fleetOrDealer;
    [ObservableProperty] private AccountSearchListItemViewModel _selectedAccount;
    [ObservableProperty] private bool _accountVisible = true;
    [ObservableProperty] private Collector _selectedDriver;
    [ObservableProperty] private string _specialInstruction;

    public AddEditDeliveryNoteViewModel(INavigationService navigationService, ILocalizationManager localizationManager,
        ILoadTruckDeliveryNoteService loadTruckService, IMasterDataService masterDataService, IAccountService accountService,
        IUserSessionService userSessionService, IFeatureToggleService featureToggleService)
        : base(navigationService, localizationManager)
    {
        _loadTruckService = loadTruckService;
        _masterDataService = masterDataService;
        _accountService = accountService;
        _userSessionService = userSessionService;
        DeliveredFromLabel = localizationManager.GetString(MessageKeys.DeliveredFrom);
        DeliveredFromPlaceholder = localizationManager.GetString(MessageKeys.PleaseSelectDeliveredFrom);
        DeliveryDateLabel = localizationManager.GetString(MessageKeys.DeliveryDate);
        DocumentTypeLabel = localizationManager.GetString(MessageKeys.DocumentType);
        AccountLocationLabel = localizationManager.GetString(MessageKeys.DeliveryLocation);
        LocalLabel = localizationManager.GetString(MessageKeys.Local);
        DriverLabel = localizationManager.GetString(MessageKeys.Driver);
        SpecialInstructionLabel = localizationManager.GetString(MessageKeys.lblSpecialInstruction);
        // With the toggle on, the latest date is a week ahead: from the 10th, the 17th. Otherwise
        // it is one year ahead.
        DeliveryDateMaximum = featureToggleService.FeatureIsEnabled(FeatureToggles.RequestedDeliveryDateSevenDays) ? DateTime.Today.AddDays(7) : DateTime.Today.AddYears(1);
        // A new note starts as fleet.
        FleetOrDealer = Option(MessageKeys.Fleet);
    }

    public string DeliveredFromLabel { get; }
    public string DeliveredFromPlaceholder { get; }
    public string DeliveryDateLabel { get; }
    /// <summary>
    /// Taken once when the view model is built, as the earliest allowed date.
    /// </summary>
    public DateTime DeliveryDateMinimum { get; } = DateTime.Today;
    public DateTime DeliveryDateMaximum { get; }
    public string DocumentTypeLabel { get; }
    public string AccountLocationLabel { get; }
    public string LocalLabel { get; }
    public string DriverLabel { get; }
    public string SpecialInstructionLabel { get; }
    public int SpecialInstructionMaxLength => LoadTruckDocumentItems.SpecialInstructionMaxLength;

    /// <summary>
    /// With no choice made, the note counts as fleet.
    /// </summary>
    private bool IsDealer => FleetOrDealer?.MessageKey == MessageKeys.Dealer;

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // The title follows the parameter's type, even if the note is then not found.
        PageTitle = LocalizationManager.GetString(parameter is DeliveryNoteSummary ? MessageKeys.EditDeliveryNote : MessageKeys.CreateDeliveryNote);
        // A summary whose note is not found locally falls to the else branch. There it is not a
        // RetreadShop, so the user's site is used.
        if (parameter is DeliveryNoteSummary summary && await _loadTruckService.GetLocalLoadTruckDeliveryNoteByIdAsync(summary.Id) is { } note)
        {
            _note = note;
            SelectedShop = (await _masterDataService.GetRetreadShopsAsync(x => x.Id == note.RetreadShopId)).FirstOrDefault();
            // A null or past date, or today, becomes today, so an old note starts within the
            // allowed range.
            DeliveryDate = note.DeliveryDate > DeliveryDateMinimum ? note.DeliveryDate.Value : DeliveryDateMinimum;
            if (await _accountService.GetAccountByIdAsync(note.AccountId) is { } account)
            {
                var location = await _accountService.GetLocationByIdAsync(note.AccountLocationId);
                // The location's own kind is used first, then the account's, and fleet when
                // neither is known.
                FleetOrDealer = Option((location?.IsFleet ?? account.IsFleet ?? true) ? MessageKeys.Fleet : MessageKeys.Dealer);
                // When the account is not found, no customer is set and validation will ask for
                // one.
                SelectedAccount = new AccountSearchListItemViewModel(new AccountLocationSearchItem { Account = account, Location = location }, LocalizationManager.GetString(MessageKeys.Cash), LocalLabel);
            }

            SelectedDriver = note.DriverId == null ? null : await _masterDataService.GetCollectorByIdAsync(note.DriverId);
            SpecialInstruction = note.SpecialInstruction;
        }
        else
        {
            // A RetreadShop parameter is used as the site. Otherwise the session's site is looked
            // up, and it stays null if not found.
            SelectedShop = parameter as RetreadShop
                ?? (await _masterDataService.GetRetreadShopsAsync(x => x.Id == _userSessionService.CurrentUserContext.SiteId)).FirstOrDefault();
        }

        return await base.OnNavigatingTo(parameter);
    }

    protected override void SetupSynchronousValidators(AbstractValidator<AddEditDeliveryNoteViewModel> validator)
    {
        validator.RuleFor(x => x.SelectedShop).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.errSiteRequired));
        // The message names a dealer or fleet location according to the choice.
        validator.RuleFor(x => x.SelectedAccount).NotNull()
            .WithMessage(x => LocalizationManager.GetString(x.IsDealer ? MessageKeys.errDealerLocationRequired : MessageKeys.errFleetLocationRequired));
        // Both ends are allowed.
        validator.RuleFor(x => x.DeliveryDate).InclusiveBetween(DeliveryDateMinimum, DeliveryDateMaximum)
            .WithMessage(LocalizationManager.GetString(MessageKeys.errInvalidDeliveryDate));
        validator.RuleFor(x => x.SpecialInstruction).MaximumLength(SpecialInstructionMaxLength)
            .WithMessage(LocalizationManager.GetString(MessageKeys.errInvalidSpecialInstruction));
    }

    /// <summary>Saves the note; a new one then opens, ready for its casings.</summary>
    [RelayCommand]
    private async Task SaveDeliveryNoteAsync()
    {
        EnableValidation = true;
        if (await HasErrorsAsync())
        {
            return;
        }

        var isNew = _note == null;
        // Only a new note gets an id, its types and a creation time. An edited note keeps its own.
        _note ??= new LoadTruckDeliveryNote
        {
            Id = UniqueIdGenerator.GetUniqueId(),
            DeliveryNoteType = DeliveryNoteType.DeliveryNote,
            CasingGroup = CasingGroup.Casing,
            CreatedAt = DateTime.UtcNow,
        };
        // The chosen site is both the note's shop and its origin.
        _note.RetreadShopId = SelectedShop.Id;
        _note.OriginShopId = SelectedShop.Id;
        _note.AccountId = SelectedAccount.Account.Id;
        // The customer's location is optional and may be null.
        _note.AccountLocationId = SelectedAccount.Location?.Id;
        _note.DriverId = SelectedDriver?.Id;
        _note.DeliveryDate = DeliveryDate;
        // The requested date is always the same as the delivery date.
        _note.RequestDeliveryDate = DeliveryDate;
        _note.SpecialInstruction = SpecialInstruction;
        await _loadTruckService.AddUpdateLoadTruckDeliveryNoteAsync(_note);

        // The form is popped before the summary page is pushed, so the summary takes the form's
        // place.
        await NavigationService.PopAsync();
        if (isNew)
        {
            await NavigationService.PushAsync<LoadTruckDeliveryNoteSummaryViewModel, DeliveryNoteSummary>(await _loadTruckService.AugmentDeliveryNote(_note));
        }
    }

    [RelayCommand]
    private async Task SearchForShopAsync()
    {
        // Only production facilities are offered. A cancelled search keeps the present site.
        if (await NavigationService.PushModalAsync<SiteSelectionViewModel, byte?, RetreadShop>(ShopTypeIds.ProductionFacility) is { } shop)
        {
            SelectedShop = shop;
        }
    }

    [RelayCommand]
    private void ClearShop() => SelectedShop = null;

    /// <summary>Fleet or dealer; changing it clears the customer, who must be of that kind.</summary>
    [RelayCommand]
    private async Task SearchForFleetOrDealerAsync()
    {
        var key = await NavigationService.ShowRadioSelectWithTitleAsync(DocumentTypeLabel, null, FleetOrDealer?.MessageKey, MessageKeys.Fleet, MessageKeys.Dealer);
        // Only a real change of kind clears the customer. A cancel or the same choice keeps it.
        if ((key == MessageKeys.Fleet || key == MessageKeys.Dealer) && key != FleetOrDealer?.MessageKey)
        {
            FleetOrDealer = Option(key);
            SelectedAccount = null;
            AccountVisible = true;
        }
    }

    [RelayCommand]
    private async Task SearchForAccountAsync()
    {
        // The search is limited to the chosen kind and to the selected site, which may be null.
        var account = await NavigationService.PushModalAsync<AccountSearchViewModel, AccountSearchViewModelParameters, AccountSearchListItemViewModel>(new AccountSearchViewModelParameters
        {
            FleetDealerFilter = IsDealer ? FleetDealerFilter.Dealer : FleetDealerFilter.Fleet,
            BillingShopId = SelectedShop?.Id,
        });
        if (account != null)
        {
            SelectedAccount = account;
        }
    }

    [RelayCommand]
    private void ClearAccount() => SelectedAccount = null;

    /// <summary>One of the collectors of the site.</summary>
    [RelayCommand]
    private async Task SearchForDriverAsync()
    {
        // Without a site there is no collector list to offer.
        if (SelectedShop == null)
        {
            return;
        }

        var drivers = await _masterDataService.GetCollectorsForRetreadShopAsync(SelectedShop.Id);
        // The name picked is matched back by display name. With duplicate names the first
        // collector wins, and a cancel or no match keeps the present driver.
        var name = await NavigationService.ShowActionSheetAsync(DriverLabel, drivers.Select(x => x.DisplayName).ToArray());
        SelectedDriver = drivers.FirstOrDefault(x => x.DisplayName == name) ?? SelectedDriver;
    }

    [RelayCommand]
    private void ClearDriver() => SelectedDriver = null;

    /// <summary>
    /// Each call builds a new, selected option with its localised text.
    /// </summary>
    private RadioOptionViewModel Option(string key) => new() { MessageKey = key, Text = LocalizationManager.GetString(key), IsSelected = true };
}
