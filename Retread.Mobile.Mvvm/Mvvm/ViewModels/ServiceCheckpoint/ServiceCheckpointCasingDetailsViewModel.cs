/*
 * Holds the edit form for one checkpoint casing, used both to change its details and to fail it.
 * OnNavigatingTo unpacks the casing, the shop and the fail flag, loads the lists that the
 * validators and the save read, and copies the casing's values into the bound fields. SaveAsync
 * validates and writes the fields onto a copy of the casing's Casing, then updates it on the
 * server. When failing, it also completes a Fail checkpoint request, then hands the resulting
 * casing back to whoever opened the modal. _itemCodes and _dotYears are shared by the validators,
 * ParseDotAge and SaveAsync, so they must be loaded before any validation or save runs.
 */
using System.Text.Json;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Api.Models.Queries;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;

/// <summary>
/// The casing's details, saved on the server. Failing a casing also asks for the reject reason and
/// shows the NRT (scrapping) rule of the casing's account location, under which the server fails
/// it; a casing whose location has no rule cannot be failed. Returns the changed casing.
/// </summary>
public partial class ServiceCheckpointCasingDetailsViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IMasterDataService masterDataService,
    IServiceCheckpointService serviceCheckpointService,
    IUserSessionService userSessionService,
    IUserSettingsService userSettingsService) : BaseValidatableViewModel<ServiceCheckpointCasingDetailsViewModel>(navigationService, localizationManager)
{
    /// <summary>
    /// The casing being edited, taken from the navigation parameter. It is never sent itself: the
    /// save works on a serialized copy of its Casing.
    /// </summary>
    private ServiceCheckpointCasing _casing = new();
    private RetreadShop _shop = new();
    /// <summary>
    /// The shop's reject reasons, loaded only when failing. The picker offers their display names
    /// and maps the chosen name back to a reason.
    /// </summary>
    private List<LocalizedDamage> _rejectReasons = [];
    /// <summary>
    /// Item codes, matched by trimmed Code both in the item code validator and when the save sets
    /// ItemCodeId.
    /// </summary>
    private List<ItemCode> _itemCodes = [];
    /// <summary>
    /// DOT years, matched by DisplayDOTYear against the last two characters of a typed DOT age.
    /// </summary>
    private List<DOTYear> _dotYears = [];

    [ObservableProperty] private string? _workOrderNumberLabel;
    [ObservableProperty] private string? _workOrderNumber;
    [ObservableProperty] private string? _barcodeLabel;
    [ObservableProperty] private string? _barcode;
    [ObservableProperty] private string? _rfidLabel;
    [ObservableProperty] private string? _rfid;
    [ObservableProperty] private bool _isRfidVisible;
    [ObservableProperty] private string? _rejectReasonLabel;
    [ObservableProperty] private LocalizedDamage? _selectedRejectReason;
    [ObservableProperty] private bool _isCasingFailed;
    [ObservableProperty] private string? _nrtRuleLabel;
    [ObservableProperty] private ScrappingRule? _nrtRule;
    [ObservableProperty] private string? _itemCodeLabel;
    [ObservableProperty] private string? _selectedItemCode;
    [ObservableProperty] private string? _dotAgeLabel;
    [ObservableProperty] private string? _dotAge;

    /// <summary>The parameter is the casing, the shop and whether the casing is being failed.</summary>
    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // The pattern needs exactly a casing, a shop and a bool. Any other parameter keeps the
        // empty default casing and a false flag, and only the labels and lists below get set.
        if (parameter is (ServiceCheckpointCasing casing, RetreadShop shop, bool isCasingFailed))
        {
            (_casing, _shop, IsCasingFailed) = (casing, shop, isCasingFailed);
            if (isCasingFailed)
            {
                // Reject reasons and the NRT rule are fetched only for a fail. On an edit,
                // SelectedRejectReason and NrtRule stay null, and their validators are skipped by
                // their When conditions.
                _rejectReasons = await masterDataService.GetTireRejectConditionsAsync(shop.Id);
                // A casing without an account location is asked for with 0. A null rule makes the
                // NrtRule validator block the save of a fail.
                NrtRule = await serviceCheckpointService.GetNRTRuleIdAsync(casing.Casing.AccountLocationId ?? 0);
            }
        }

        // The title tells a fail from a plain edit.
        PageTitle = LocalizationManager.GetString(IsCasingFailed ? MessageKeys.Fail : MessageKeys.EditCasingDetails);
        WorkOrderNumberLabel = LocalizationManager.GetString(MessageKeys.WorkOrderNumber);
        BarcodeLabel = LocalizationManager.GetString(MessageKeys.Barcode);
        RfidLabel = LocalizationManager.GetString(MessageKeys.RFID);
        RejectReasonLabel = LocalizationManager.GetString(MessageKeys.lblRejectReason);
        NrtRuleLabel = LocalizationManager.GetString(MessageKeys.NRTRule);
        ItemCodeLabel = LocalizationManager.GetString(MessageKeys.Itemcode);
        DotAgeLabel = LocalizationManager.GetString(MessageKeys.DOTAge);
        // These lists must be in place before the first save, because the item code and DOT age
        // validators read them.
        _itemCodes = await masterDataService.GetItemCodesAsync();
        _dotYears = await masterDataService.GetDOTYearsAsync();
        // The RFID field shows or hides according to the current user's RFID setting.
        IsRfidVisible = await userSettingsService.GetRFIDSettingAsync(userSessionService.CurrentUserContext.User.Id);
        (WorkOrderNumber, Barcode, Rfid, SelectedItemCode, DotAge) = ($"{_casing.Casing.WorkOrderNumber}", _casing.Barcode, _casing.Casing.RFID, _casing.ItemCode, _casing.DotAge);

        return await base.OnNavigatingTo(parameter);
    }

    protected override void SetupSynchronousValidators(AbstractValidator<ServiceCheckpointCasingDetailsViewModel> validator)
    {
        validator.RuleFor(x => x.Barcode).NotEmpty().WithMessage(LocalizationManager.GetString(MessageKeys.Barcodeisrequired));
        // Passes only when the trimmed entry equals a known Code. A null or blank entry matches no
        // code, so the field is in effect required.
        validator.RuleFor(x => x.SelectedItemCode).Must(x => _itemCodes.Any(i => i.Code == x?.Trim())).WithMessage(LocalizationManager.GetString(MessageKeys.InvalidItemCode));
        // DOT age is optional. When given it must parse: "1220" is week 12 of the year whose
        // DisplayDOTYear is "20", while "5420" fails on week 54 and "122" fails on length.
        validator.RuleFor(x => x.DotAge).Must(x => string.IsNullOrWhiteSpace(x) || ParseDotAge(x) is not null).WithMessage(LocalizationManager.GetString(MessageKeys.DotAgeIncorrect));
        // A reject reason and an NRT rule are required only when failing.
        validator.RuleFor(x => x.SelectedRejectReason).NotNull().When(x => x.IsCasingFailed).WithMessage(LocalizationManager.GetString(MessageKeys.RejectCauserequired));
        validator.RuleFor(x => x.NrtRule).NotNull().When(x => x.IsCasingFailed).WithMessage(LocalizationManager.GetString(MessageKeys.ScrapRuleRequired));
    }

    [RelayCommand]
    private async Task SelectRejectReasonAsync()
    {
        // Opens the radio popup with the current reason preselected. A returned name that matches
        // no reason, for example after a cancel, leaves the selection as it was.
        var name = await NavigationService.ShowRadioSelectWithTitleAsync(
            RejectReasonLabel!, null!, SelectedRejectReason?.DisplayName!, [.. _rejectReasons.Select(x => x.DisplayName)]);
        if (_rejectReasons.FirstOrDefault(x => x.DisplayName == name) is { } reason)
            SelectedRejectReason = reason;
    }

    [RelayCommand]
    private void ClearRejectReason() => SelectedRejectReason = null;

    [RelayCommand]
    private async Task SaveAsync()
    {
        // Validation is switched on at the save, and every message of every invalid property is
        // joined, one per line, into a single dialog.
        EnableValidation = true;
        if (await HasErrorsAsync())
        {
            await NavigationService.ShowDialogAsync(
                string.Join("\n", Errors.PropertyNames.SelectMany(x => Errors[x]).Select(x => x.ErrorMessage)),
                LocalizationManager.GetString(MessageKeys.RequiredFieldsMissingTitle));
            return;
        }

        // The JSON round trip gives a separate Casing object, so the fields written below do not
        // touch _casing if the update fails.
        var casing = JsonSerializer.Deserialize<Casing>(JsonSerializer.Serialize(_casing.Casing))!;
        (casing.Barcode, casing.RFID) = (Barcode!.Trim(), Rfid);
        // First cannot miss here, because the validator already required the trimmed code to be
        // among _itemCodes.
        casing.ItemCodeId = _itemCodes.First(x => x.Code == SelectedItemCode!.Trim()).Id;
        (casing.DotWeek, casing.DotYearId) = string.IsNullOrWhiteSpace(DotAge) ? (null, null) : ParseDotAge(DotAge)!.Value;
        if (IsCasingFailed)
            (casing.RejectCauseId, casing.ScrapRuleId) = (SelectedRejectReason!.Id, (int)NrtRule!.Id);

        var response = await serviceCheckpointService.UpdateCasingAsync(casing);
        // failed is true only when the update succeeded, this is a fail, and completing the Fail
        // request returned false. The request sends the casing as the update returned it.
        var failed = response.IsSuccess && IsCasingFailed && !await serviceCheckpointService.CompleteServiceCheckpointRequest(new CompleteServiceCheckpointQuery
        {
            ServiceCheckpointType = ServiceCheckpointType.Fail,
            Casing = response.Data.Casing,
        });
        // Either failure shows response.ErrorMessage as a localization key, or the generic message
        // when there is none, and keeps the modal open.
        if (!response.IsSuccess || failed)
        {
            await NavigationService.ShowDialogAsync(
                LocalizationManager.GetString(response.ErrorMessage ?? MessageKeys.UnexpectedErrorMessage),
                LocalizationManager.GetString(MessageKeys.Error));
            return;
        }

        // A failed casing comes back as the server now holds it (its status under the NRT rule).
        var casingNow = IsCasingFailed ? (await serviceCheckpointService.LookupBarcodeAsync(casing.Barcode, _shop.Id)).Data : null;
        // Returns the entry with the saved Id from the fresh lookup, searched among the duplicates
        // and the main casing. For an edit, or when nothing matches, it returns the casing from
        // the update response.
        await NavigationService.PopModalAsync(casingNow?.DuplicateCasings.Append(casingNow.Casing).FirstOrDefault(x => x?.Id == casing.Id) ?? response.Data.Casing);
    }

    /// <summary>Week (01-53) and the two-digit year of a known DOT year: "1220".</summary>
    private (int? Week, long? YearId)? ParseDotAge(string dotAge)
        => dotAge.Trim() is { Length: 4 } x && int.TryParse(x[..2], out var week) && week is >= 1 and <= 53
            && _dotYears.FirstOrDefault(y => y.DisplayDOTYear == x[2..]) is { } year
            ? (week, year.Id)
            : null;
}
