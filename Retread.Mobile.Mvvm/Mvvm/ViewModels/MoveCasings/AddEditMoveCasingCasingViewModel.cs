/*
 * Enters one casing of a stock-to-fleet note in two stages, both driven by the save command. While
 * HasCurrentBarcodeEntered is false, save looks up the current barcode; the lookup either fills
 * the casing fields or shows a refusal, and in both cases sets the flag. Once the flag is true,
 * save validates the new barcode, checks it against other casings on the server and uploads the
 * casing. _casing carries the looked-up or edited casing from the first stage to the second, and
 * _newBarcodeInUse carries a barcode the server reported as taken into the validator.
 * ClearCurrentBarcode returns to the first stage.
 */
using System.Net.Http;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.MoveCasings;

/// <summary>
/// A casing of a stock-to-fleet note (the parameter: the note, or the note and the casing to
/// edit). Its current barcode is looked up on the server first (a refusal shows its reason; a
/// barcode several casings hold lets the user pick one); then the new barcode it takes at the
/// fleet is entered, which must differ from the current one and be held by no other casing. Saving
/// puts the casing on the note and clears the screen for the next one (or goes back, when editing).
/// </summary>
public partial class AddEditMoveCasingCasingViewModel : BaseValidatableViewModel<AddEditMoveCasingCasingViewModel>
{
    private readonly IMoveCasingDeliveryNoteService _moveCasingService;
    private readonly IConnectivityService _connectivityService;
    private readonly IUserSettingsService _userSettingsService;
    private readonly IUserSessionService _userSessionService;
    private DeliveryNoteSummary _note;
    private MoveCasingCasingSummary _casing;
    /// <summary>
    /// Compared with NewBarcode by the validator; set only when the duplicate check returns
    /// matches, and replaced by the next match.
    /// </summary>
    private string _newBarcodeInUse;

    /// <summary>
    /// Starts true; each save attempt sets it true, and only an HttpRequestException sets it false.
    /// </summary>
    [ObservableProperty] private bool _isInternetAvailable = true;
    [ObservableProperty] private string _currentBarcode;
    [ObservableProperty] private bool _isEditMode;
    /// <summary>
    /// Stage flag. False makes save run the lookup, true makes save upload; it also gates the
    /// new-barcode rules.
    /// </summary>
    [ObservableProperty] private bool _hasCurrentBarcodeEntered;
    [ObservableProperty] private bool _scanByCameraEnabled;
    /// <summary>
    /// True after the lookup refused the barcode. While it is set, save returns at once and the
    /// new-barcode rules are skipped, until ClearCurrentBarcode resets it.
    /// </summary>
    [ObservableProperty] private bool _isBarcodeErrorVisible;
    [ObservableProperty] private string _sequenceNumber;
    [ObservableProperty] private string _tireSize;
    [ObservableProperty] private string _tireBrand;
    [ObservableProperty] private string _treadDesign;
    [ObservableProperty] private string _finishedGoodCode;
    [ObservableProperty] private string _newBarcode;
    [ObservableProperty] private bool _isClearButtonVisible;
    [ObservableProperty] private string _errorMessage;

    public AddEditMoveCasingCasingViewModel(INavigationService navigationService, ILocalizationManager localizationManager, IMoveCasingDeliveryNoteService moveCasingService,
        IConnectivityService connectivityService, IUserSettingsService userSettingsService, IUserSessionService userSessionService)
        : base(navigationService, localizationManager)
    {
        _moveCasingService = moveCasingService;
        _connectivityService = connectivityService;
        _userSettingsService = userSettingsService;
        _userSessionService = userSessionService;
        ConnectionStatusLabel = localizationManager.GetString(MessageKeys.NoInternetConnection);
        RetryLabel = localizationManager.GetString(MessageKeys.lblRetry);
        CurrentBarcodeLabel = localizationManager.GetString(MessageKeys.CurrentBarcode);
        NewBarcodeLabel = localizationManager.GetString(MessageKeys.NewBarcode);
    }

    /// <summary>Asks the view to focus the barcode field the user fills next.</summary>
    public event EventHandler FocusBarcode;

    public string ConnectionStatusLabel { get; }
    public string RetryLabel { get; }
    public string CurrentBarcodeLabel { get; }
    public string NewBarcodeLabel { get; }
    public string ValidBarcodeCharacters => RegexFilters.NUMERIC_CHARACTERS_ONLY;

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        (_note, _casing) = parameter is ValueTuple<DeliveryNoteSummary, MoveCasingCasingSummary> edit ? edit : (parameter as DeliveryNoteSummary, null);
        PageTitle = LocalizationManager.GetString(MessageKeys.StockToFleet);
        ScanByCameraEnabled = await _userSettingsService.GetCameraBarcodeScannerSettingAsync(_userSessionService.CurrentUserContext.User.Id);
        IsInternetAvailable = await _connectivityService.IsInternetAvailableAsync(false);
        // Editing skips the lookup stage: Show sets HasCurrentBarcodeEntered, and the casing's
        // stored new barcode is loaded so it can be changed.
        if (_casing != null)
        {
            IsEditMode = true;
            IsClearButtonVisible = true;
            Show(_casing);
            NewBarcode = _casing.NewBarcode;
        }

        return await base.OnNavigatingTo(parameter);
    }

    protected override void SetupSynchronousValidators(AbstractValidator<AddEditMoveCasingCasingViewModel> validator)
    {
        validator.RuleFor(x => x.CurrentBarcode).NotEmpty().WithMessage(LocalizationManager.GetString(MessageKeys.Barcodeisrequired));
        // With CascadeMode.Stop the first failing check ends the chain, so an empty new barcode
        // reports only that it is required. The trailing When covers the whole chain, so these
        // rules apply only in the second stage with no lookup error showing. For example, current
        // "12345" and new "12345" give the previous-barcode message; the comparison ignores case
        // and is made on untrimmed text.
        validator.RuleFor(x => x.NewBarcode).Cascade(CascadeMode.Stop)
            .NotEmpty().WithMessage(LocalizationManager.GetString(MessageKeys.Barcodeisrequired))
            .Must((x, barcode) => !string.Equals(barcode, x.CurrentBarcode, StringComparison.OrdinalIgnoreCase)).WithMessage(LocalizationManager.GetString(MessageKeys.PreviousBarcodeUsed))
            .Must(x => x != _newBarcodeInUse).WithMessage(LocalizationManager.GetString(MessageKeys.AlreadyInUse))
            .When(x => x.HasCurrentBarcodeEntered && !x.IsBarcodeErrorVisible);
    }

    /// <summary>First looks the current barcode up; once it is found, puts the casing with its new barcode on the note.</summary>
    [RelayCommand]
    private async Task SaveCasingAsync()
    {
        // Validation is switched on by the first save attempt; ClearCurrentBarcode switches it off
        // again.
        EnableValidation = true;
        // In the first stage only the CurrentBarcode rule can fail, because the new-barcode rules
        // depend on HasCurrentBarcodeEntered.
        if (IsBarcodeErrorVisible || await HasErrorsAsync())
        {
            return;
        }

        try
        {
            // Reset before trying, so the offline state reflects only this attempt.
            IsInternetAvailable = true;
            if (!HasCurrentBarcodeEntered)
            {
                // First stage: the lookup fills the casing or shows a refusal; nothing is uploaded
                // yet.
                await LookupAsync(null);
                return;
            }

            // The trimmed value is written onto the casing before the duplicate check, which
            // receives the casing itself.
            _casing.NewBarcode = NewBarcode.Trim();
            if ((await _moveCasingService.CheckForDuplicateBarcodesAsync([_casing])).Count > 0)
            {
                // The untrimmed entry is stored because the validator compares it with NewBarcode
                // as typed; re-validating then shows the in-use message under the field.
                _newBarcodeInUse = NewBarcode;
                await HasErrorsAsync();
                return;
            }

            var response = await _moveCasingService.UploadMoveCasingCasingAsync(_note, _casing);
            if (!response.IsSuccess)
            {
                // On refusal the entries stay on screen so the user can correct them and save
                // again.
                await NavigationService.ShowDialogAsync(MoveCasingNotes.ErrorText(LocalizationManager, response.ErrorCode, response.ErrorMessage), LocalizationManager.GetString(MessageKeys.Error));
                return;
            }
        }
        catch (HttpRequestException)
        {
            // Only network failures are caught here; the entries are kept so the user can retry.
            IsInternetAvailable = false;
            return;
        }

        // Editing returns to the note summary; adding clears both barcodes and the casing fields,
        // ready for the next casing.
        if (IsEditMode)
        {
            await NavigationService.PopAsync();
            return;
        }

        ClearCurrentBarcode(true);
    }

    /// <summary>The casing of the current barcode (the one picked, when several hold it).</summary>
    private async Task LookupAsync(long? casingId)
    {
        // The first lookup sends no casing id; a repeat after the user picks among duplicates
        // sends the chosen casing's id.
        var result = await _moveCasingService.LookupBarcodeAsync(new DeliveryNoteCasingQuery
        {
            DeliveryNoteId = _note.Id,
            DeliveryNoteType = _note.DeliveryNoteType,
            DeliveryNoteOriginShopId = _note.OriginShopId,
            DeliveryNoteAccountId = _note.AccountId,
            Barcode = CurrentBarcode.Trim(),
            RetreadShopId = _note.RetreadShopId,
            CasingId = casingId,
            CasingGroup = _note.CasingGroup,
            AccountId = _note.AccountId,
            AccountLocationId = _note.AccountLocationId,
        });
        // If several casings hold the barcode, a modal lets the user pick one, and the lookup
        // repeats for it. Dismissing the modal falls through, and the result is handled like any
        // other.
        if (result.DuplicateCasings.Count > 0
            && await NavigationService.PushModalAsync<RetreaderToRetreaderDuplicateBarcodeViewModel, List<DeliveryNoteCasing>, RetreaderToRetreaderDuplicateBarcodeItemViewModel>(result.DuplicateCasings) is { } chosen)
        {
            await LookupAsync(chosen.CasingId);
            return;
        }

        // Set whether the casing was found or refused, so the next save does not repeat the
        // lookup.
        HasCurrentBarcodeEntered = true;
        if (!result.IsSuccess)
        {
            IsBarcodeErrorVisible = true;
            ErrorMessage = MoveCasingNotes.ErrorText(LocalizationManager, result.ErrorCode, result.ErrorMessage);
            return;
        }

        // The server's casing replaces _casing; the second stage writes the new barcode onto it.
        _casing = result.Casing;
        Show(_casing);
        FocusBarcode?.Invoke(this, EventArgs.Empty);
    }

    private void Show(MoveCasingCasingSummary casing)
    {
        HasCurrentBarcodeEntered = true;
        CurrentBarcode = casing.Barcode;
        // Padded to three digits: 7 gives "007" and 1234 stays "1234"; a null line number stays
        // null.
        SequenceNumber = casing.LineNumber?.ToString("000");
        TireSize = casing.TireSize;
        TireBrand = casing.TireBrand;
        TreadDesign = casing.TreadDesign ?? casing.RequestedPattern;
        FinishedGoodCode = casing.FinishedGoodItemTwoOrThreePartCode;
    }

    [RelayCommand]
    private async Task ScanCurrentBarcodeAsync()
    {
        // Only a non-empty entry is used. Save then runs straight away, and performs the lookup
        // while the stage flag is still false.
        if (await NavigationService.ShowEnterBarcodeDialogAsync(CurrentBarcodeLabel) is { Length: > 0 } barcode)
        {
            CurrentBarcode = barcode;
            await SaveCasingAsync();
        }
    }

    [RelayCommand]
    private async Task ScanNewBarcodeAsync()
    {
        if (await NavigationService.ShowEnterBarcodeDialogAsync(NewBarcodeLabel) is { Length: > 0 } barcode)
        {
            NewBarcode = barcode;
        }
    }

    /// <summary>Starts again from the current barcode (the new one too, when told).</summary>
    [RelayCommand]
    private void ClearCurrentBarcode(bool clearNewBarcode)
    {
        // Turned off so the emptied fields do not show required errors.
        EnableValidation = false;
        _casing = null;
        HasCurrentBarcodeEntered = false;
        IsBarcodeErrorVisible = false;
        ErrorMessage = null;
        CurrentBarcode = SequenceNumber = TireSize = TireBrand = TreadDesign = FinishedGoodCode = null;
        // True after a successful add; the view can pass false to keep the new barcode already
        // typed.
        if (clearNewBarcode)
        {
            NewBarcode = null;
        }

        FocusBarcode?.Invoke(this, EventArgs.Empty);
    }

    [RelayCommand]
    private void ClearNewBarcode() => NewBarcode = null;
}
