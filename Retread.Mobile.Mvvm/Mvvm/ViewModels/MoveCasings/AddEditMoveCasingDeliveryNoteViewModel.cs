/*
 * Edits the header of a move-casing note, either a new one built from a kind and site or an
 * existing summary. The note type decides the destination: IsDealerDotVisible is true only for
 * exports. Both validation and saving use that flag to choose between the external dealer and the
 * fleet account. On load the shop, dealer and account are read from the services for display.
 * SaveDeliveryNoteAsync copies the fields back into _note, uploads it, and on success leaves the
 * page; if the note was new, its summary page opens next.
 */
using System.Net.Http;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.Utilities;
using Retread.Mobile.Mvvm.ViewModels.LoadTruck;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Mvvm.ViewModels.MoveCasings;

/// <summary>
/// A move-casing note, new (the parameter: its kind and site) or to edit (the parameter: its
/// DeliveryNoteSummary): from the site, on a date, to a fleet's location (stock to fleet) or to an
/// external dealer (an export), with a note. Saving creates or changes the note on the server; a
/// new one then opens, ready for its casings.
/// </summary>
public partial class AddEditMoveCasingDeliveryNoteViewModel : BaseValidatableViewModel<AddEditMoveCasingDeliveryNoteViewModel>
{
    private readonly IMoveCasingDeliveryNoteService _moveCasingService;
    private readonly IAccountService _accountService;
    private readonly IMasterDataService _masterDataService;
    /// <summary>
    /// The note being built or edited; the page's fields are written into it only at save.
    /// </summary>
    private DeliveryNoteSummary _note;

    [ObservableProperty] private RetreadShop _selectedShop;
    [ObservableProperty] private DateTime _date = DateTime.Today;
    [ObservableProperty] private AccountSearchListItemViewModel _selectedAccount;
    [ObservableProperty] private bool _isDealerDotVisible;
    [ObservableProperty] private DealerDOT _selectedDealerDot;
    [ObservableProperty] private string _noteInstruction;

    public AddEditMoveCasingDeliveryNoteViewModel(INavigationService navigationService, ILocalizationManager localizationManager,
        IMoveCasingDeliveryNoteService moveCasingService, IAccountService accountService, IMasterDataService masterDataService)
        : base(navigationService, localizationManager)
    {
        _moveCasingService = moveCasingService;
        _accountService = accountService;
        _masterDataService = masterDataService;
        FromLabel = localizationManager.GetString(MessageKeys.From);
        DateLabel = localizationManager.GetString(MessageKeys.Date);
        ToLabel = localizationManager.GetString(MessageKeys.To);
        LocalLabel = localizationManager.GetString(MessageKeys.Local);
        NoteLabel = localizationManager.GetString(MessageKeys.Note);
    }

    public string FromLabel { get; }
    public string DateLabel { get; }
    public string ToLabel { get; }
    public string LocalLabel { get; }
    public string NoteLabel { get; }
    /// <summary>
    /// Uses the same limit as the load-truck special instruction.
    /// </summary>
    public int NoteMaxLength => LoadTruckDocumentItems.SpecialInstructionMaxLength;

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        if (parameter is AddEditMoveCasingDeliveryNoteViewModelParameters kind)
        {
            // A new note gets a client-side unique id, with its type and casing group derived from
            // the kind.
            _note = new DeliveryNoteSummary
            {
                Id = UniqueIdGenerator.GetUniqueId(),
                DeliveryNoteType = MoveCasingNotes.TypeOf(kind.NoteType),
                CasingGroup = MoveCasingNotes.GroupOf(kind.NoteType),
                RetreadShopId = kind.Site.Id,
            };
            SelectedShop = kind.Site;
        }
        else if (parameter is DeliveryNoteSummary note)
        {
            _note = note;
            // Looked up by id among the master data; null if no shop matches.
            SelectedShop = (await _masterDataService.GetRetreadShopsAsync(x => x.Id == note.RetreadShopId)).FirstOrDefault();
            // A note with no delivery date shows today.
            Date = note.DeliveryDate ?? DateTime.Today;
            NoteInstruction = note.SpecialInstruction;
            // Matched by id among the shop's dealer DOTs; null if the note has no dealer or the id
            // is not in that list.
            SelectedDealerDot = (await _moveCasingService.GetDealerDOTByShopIdAsync(note.RetreadShopId)).FirstOrDefault(x => x.Id == note.DestinationDealerDOTId);
            // The account is shown only if found; its location is read separately by id and may be
            // null.
            if (await _accountService.GetAccountByIdAsync(note.AccountId) is { } account)
            {
                SelectedAccount = new AccountSearchListItemViewModel(new AccountLocationSearchItem { Account = account, Location = await _accountService.GetLocationByIdAsync(note.AccountLocationId) },
                    LocalizationManager.GetString(MessageKeys.Cash), LocalLabel);
            }
        }

        // Only exports show and require a dealer; every other type requires a fleet account.
        IsDealerDotVisible = _note.DeliveryNoteType == DeliveryNoteType.RetreaderTransferExport;
        PageTitle = LocalizationManager.GetString(MoveCasingNotes.TitleKey(_note));
        return await base.OnNavigatingTo(parameter);
    }

    protected override void SetupSynchronousValidators(AbstractValidator<AddEditMoveCasingDeliveryNoteViewModel> validator)
    {
        // Exactly one of the two destination rules applies, chosen by IsDealerDotVisible.
        validator.RuleFor(x => x.SelectedAccount).NotNull().When(x => !x.IsDealerDotVisible)
            .WithMessage(LocalizationManager.GetString(MessageKeys.errFleetLocationRequired));
        validator.RuleFor(x => x.SelectedDealerDot).NotNull().When(x => x.IsDealerDotVisible)
            .WithMessage(LocalizationManager.GetString(MessageKeys.DealerDOTIsRequired));
        validator.RuleFor(x => x.NoteInstruction).MaximumLength(NoteMaxLength)
            .WithMessage(LocalizationManager.GetString(MessageKeys.errInvalidSpecialInstruction));
    }

    /// <summary>Creates or changes the note on the server; a new one then opens.</summary>
    [RelayCommand]
    private async Task SaveDeliveryNoteAsync()
    {
        EnableValidation = true;
        if (await HasErrorsAsync())
        {
            return;
        }

        // Captured before the upload: a note not marked as from the web counts as new, and only a
        // new note opens its summary after saving.
        var isNew = !_note.IsFromWeb;
        _note.DeliveryDate = Date;
        // An export clears the account and location, and any other type clears the dealer, so only
        // one destination is sent. The location may be null when the account was picked without
        // one.
        _note.AccountId = IsDealerDotVisible ? null : SelectedAccount.Account.Id;
        _note.AccountLocationId = IsDealerDotVisible ? null : SelectedAccount.Location?.Id;
        _note.DestinationDealerDOTId = IsDealerDotVisible ? (int)SelectedDealerDot.Id : null;
        _note.SpecialInstruction = NoteInstruction;
        try
        {
            var response = await _moveCasingService.UploadMoveCasingNoteAsync(_note);
            // Success needs both the response flag and the note's id in the Successful list; for
            // example, IsSuccess with the id missing still shows an error. The first failed item's
            // message is preferred over the response's own.
            if (!response.IsSuccess || response.Data?.Successful?.Contains(_note.Id) != true)
            {
                await NavigationService.ShowDialogAsync(
                    MoveCasingNotes.ErrorText(LocalizationManager, response.ErrorCode, response.Data?.Failed?.FirstOrDefault()?.ErrorMessage ?? response.ErrorMessage),
                    LocalizationManager.GetString(MessageKeys.Error));
                return;
            }
        }
        catch (HttpRequestException)
        {
            // Only network failures are caught, and the page keeps its entries.
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.NoInternetConnection));
            return;
        }

        // This page is popped first, so going back from the new summary returns to the page
        // beneath the editor. The summary is read fresh from the service by the note's id.
        await NavigationService.PopAsync();
        if (isNew)
        {
            await NavigationService.PushAsync<MoveCasingsDocumentSummaryViewModel, DeliveryNoteSummary>(await _moveCasingService.GetMoveCasingDeliveryNoteSummaryAsync(_note.Id));
        }
    }

    [RelayCommand]
    private async Task SearchForAccountAsync()
    {
        // The search is limited to fleets billed by the selected shop; cancelling the search keeps
        // the current account.
        var account = await NavigationService.PushModalAsync<AccountSearchViewModel, AccountSearchViewModelParameters, AccountSearchListItemViewModel>(new AccountSearchViewModelParameters
        {
            FleetDealerFilter = FleetDealerFilter.Fleet,
            BillingShopId = SelectedShop?.Id,
        });
        if (account != null)
        {
            SelectedAccount = account;
        }
    }

    [RelayCommand]
    private void ClearAccount() => SelectedAccount = null;

    /// <summary>An external dealer, picked by its name or DOT code.</summary>
    [RelayCommand]
    private async Task SelectDealerDotAsync()
    {
        // The current dealer is passed into the search; only a DealerDOT result replaces it.
        if ((await NavigationService.PushModalAsync<ExternalDealerSearchViewModel, DealerDOT, BaseSearchListItemViewModel>(SelectedDealerDot))?.Item is DealerDOT dealer)
        {
            SelectedDealerDot = dealer;
        }
    }

    [RelayCommand]
    private void ClearDealerDot() => SelectedDealerDot = null;
}
