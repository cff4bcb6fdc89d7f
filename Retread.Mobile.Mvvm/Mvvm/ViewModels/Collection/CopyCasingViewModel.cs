/*
 * Makes copies of a stored casing within its work order. On navigation it loads the casing summary
 * by id and reads two user settings: the copy method and the camera scanner. It also proposes the
 * barcode after the source's own as the first copy barcode. Incremental copies are validated and
 * made in one batch on Done, while copy-by-scan makes one copy per scanned barcode straight away.
 * Both paths ask FreeAsync to confirm that no local casing holds the barcodes before calling
 * CopyAsync. CopyAsync passes the current CopyCasingOptions, which the options modal can replace.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Support;

namespace Retread.Mobile.Mvvm.ViewModels.Collection;

/// <summary>
/// Copies of one casing (its id is the parameter) into its work order, taking the values the copy
/// options name. As the user's copy method says: a number of copies whose barcodes count up from
/// the first one given (Done makes them), or one copy for each barcode scanned.
/// </summary>
public partial class CopyCasingViewModel : BaseValidatableViewModel<CopyCasingViewModel>
{
    /// <summary>
    /// This is the upper bound that the NumberOfCopies validator enforces. For example, 50 passes
    /// and 51 is rejected.
    /// </summary>
    private const int MaxNumberOfCopies = 50;
    private readonly IWorkOrderService _workOrderService;
    private readonly IUserSessionService _userSessionService;
    private readonly IUserSettingsService _userSettingsService;
    private readonly IFeatureToggleService _featureToggleService;

    [ObservableProperty]
    private WorkOrderCasingSummary? _workOrderCasingSummary;

    [ObservableProperty]
    private CopyCasingOptions _copyCasingOptions = new() { CopyItemCode = true, CopySize = true, CopyBrand = true, CopySeries = true, CopyRequestedTread = true };

    [ObservableProperty]
    private bool _enableBarcodeScanning;

    /// <summary>
    /// This is overwritten from the user's setting on every navigation. EnableBarcodeScanning is
    /// always its opposite.
    /// </summary>
    [ObservableProperty]
    private bool _isCopyTypeIncremental = true;

    [ObservableProperty]
    private bool _scanByCameraEnabled;

    /// <summary>
    /// Held as text because the field is bound to a text entry. It is only parsed after validation
    /// has passed.
    /// </summary>
    [ObservableProperty]
    private string? _numberOfCopies;

    [ObservableProperty]
    private string? _firstBarcodeValue;

    public CopyCasingViewModel(
        INavigationService navigationService,
        ILocalizationManager localizationManager,
        IWorkOrderService workOrderService,
        IUserSessionService userSessionService,
        IUserSettingsService userSettingsService,
        IFeatureToggleService featureToggleService)
        : base(navigationService, localizationManager)
    {
        _workOrderService = workOrderService;
        _userSessionService = userSessionService;
        _userSettingsService = userSettingsService;
        _featureToggleService = featureToggleService;
        PageTitle = localizationManager.GetString(MessageKeys.Copy);
    }

    public string ItemCodeLabel => LocalizationManager.GetString(MessageKeys.Itemcode);
    public string TireSizeLabel => LocalizationManager.GetString(MessageKeys.TireSize);
    public string BrandLabel => LocalizationManager.GetString(MessageKeys.Brand);
    public string RequestedTreadLabel => LocalizationManager.GetString(MessageKeys.RequestedPattern);
    public string SeriesLabel => LocalizationManager.GetString(MessageKeys.Series);
    public string TimesRetreadLabel => LocalizationManager.GetString(MessageKeys.TimesRetreaded);
    public string VehicleNumberLabel => LocalizationManager.GetString(MessageKeys.VehicleNumber);
    public string GradeLabel => LocalizationManager.GetString(MessageKeys.Grade);
    public string CasingValueLabel => LocalizationManager.GetString(MessageKeys.CasingValue);
    public string WheelTypeLabel => LocalizationManager.GetString(MessageKeys.WheelType);
    public string TireTagLabel => LocalizationManager.GetString(MessageKeys.TireTag);
    public string CopyOptionsLabel => LocalizationManager.GetString(MessageKeys.CopyOptions);
    public string NumberOfCopiesLabel => LocalizationManager.GetString(MessageKeys.NumberOfCopies);
    public string FirstBarcodeLabel => LocalizationManager.GetString(MessageKeys.FirstBarcode);
    public ObservableRangeCollection<CasingListItemViewModel> CasingList { get; } = [];

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // The parameter must be a boxed long casing id, or the cast throws. A missing summary
        // makes the method return false.
        WorkOrderCasingSummary = await _workOrderService.GetLocalCasingSummaryByIdAsync((long)parameter);
        var userId = _userSessionService.CurrentUserContext.User.Id;
        // Any copy method other than CopyByScan counts as incremental.
        IsCopyTypeIncremental = await _userSettingsService.GetCopyMethodSettingAsync(userId) != CopyMethodType.CopyByScan;
        EnableBarcodeScanning = !IsCopyTypeIncremental;
        ScanByCameraEnabled = await _userSettingsService.GetCameraBarcodeScannerSettingAsync(userId);
        // When the source has no barcode, the field stays empty, so the required-barcode rule
        // blocks Done until one is typed or scanned.
        FirstBarcodeValue = WorkOrderCasingSummary?.Barcode is { } barcode ? _workOrderService.GetNextBarcode(barcode) : null;
        // The && short-circuits, so the base class is never asked when the casing was not found.
        return WorkOrderCasingSummary != null && await base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private async Task GoToCopyOptionsAsync()
    {
        // A null result means the modal was left without saving, so the current options stay.
        if (await NavigationService.PushModalAsync<CopyCasingOptionsViewModel, CopyCasingOptions, CopyCasingOptions>(CopyCasingOptions) is { } options)
            CopyCasingOptions = options;
    }

    [RelayCommand]
    private async Task ScanBarcodeByCameraAsync()
        => FirstBarcodeValue = await NavigationService.PushModalAsync<BarcodeCaptureViewModel, object?, string>(null) ?? FirstBarcodeValue;

    /// <summary>Copy by scan: one copy with the scanned barcode, unless a casing on the device holds it.</summary>
    [RelayCommand]
    private async Task BarcodeScannedAsync(string barcode)
    {
        // Scans are ignored in incremental mode. A count of 1 checks only the scanned barcode
        // itself.
        if (IsCopyTypeIncremental || string.IsNullOrWhiteSpace(barcode) || !await FreeAsync(barcode, 1))
            return;

        // CopyAsync returns the created casings, and with a count of 1 the first element is the
        // only copy. The row number is null when the copy has no line number.
        var copy = (await CopyAsync(barcode, 1))[0];
        CasingList.Add(new CasingListItemViewModel { Id = copy.Id, Barcode = copy.Barcode, ItemCode = WorkOrderCasingSummary!.ItemCode, TireSize = WorkOrderCasingSummary.TireSize, RowNumber = copy.LineNumber?.ToString(), Scanned = true });
    }

    /// <summary>A copy made by scan that was not meant is taken back.</summary>
    [RelayCommand]
    private async Task ShowCasingOptionsAsync(CasingListItemViewModel item)
    {
        // The sheet's only action is Delete. Any other choice or a dismissal leaves the copy in
        // place.
        if (await NavigationService.ShowActionSheetAsync(item.Barcode, [MessageKeys.Delete], MessageKeys.Delete) == MessageKeys.Delete)
        {
            // The stored casing is deleted before its row is removed, so the list never shows a
            // casing the store has already lost.
            await _workOrderService.DeleteCasingByIdAsync(item.Id);
            CasingList.Remove(item);
        }
    }

    /// <summary>Incremental copies: the number asked for, barcodes from the first one on, when none of them is on the device.</summary>
    [RelayCommand]
    private async Task DoneAsync()
    {
        if (IsCopyTypeIncremental)
        {
            // Turning validation on before the check lets the page show the errors it finds.
            EnableValidation = true;
            // The order matters here. Validation has already ensured that NumberOfCopies parses to
            // a value from 1 to 50 and that FirstBarcodeValue is not blank, so the Parse and the
            // null-forgiving use cannot throw. For example, "5" with a first barcode of
            // "000000123" checks five barcodes starting from that one.
            if (await HasErrorsAsync() || !await FreeAsync(FirstBarcodeValue!.Trim(), int.Parse(NumberOfCopies!)))
                return;

            await CopyAsync(FirstBarcodeValue.Trim(), int.Parse(NumberOfCopies!));
        }

        // In copy-by-scan mode, Done only leaves the page, because each copy was already made when
        // its barcode was scanned.
        await NavigationService.PopAsync();
    }

    protected override void SetupSynchronousValidators(AbstractValidator<CopyCasingViewModel> validator)
    {
        // The range rule runs only when the field is non-empty, so a blank field shows just the
        // required message. Values such as "abc", "0" or "51" fail the range rule.
        validator.RuleFor(x => x.NumberOfCopies)
            .NotEmpty().WithMessage(LocalizationManager.GetString(MessageKeys.NumberofCopiesIsRequired))
            .Must(x => int.TryParse(x, out var count) && count is > 0 and <= MaxNumberOfCopies).When(x => !string.IsNullOrEmpty(x.NumberOfCopies), ApplyConditionTo.CurrentValidator)
            .WithMessage(string.Format(LocalizationManager.GetString(MessageKeys.msgNumberOfCopiesNotToExceed), MaxNumberOfCopies));
        // With the toggle on, the trimmed barcode must be exactly nine ASCII digits. For example,
        // " 123456789 " passes, while "12345678" or "12345678A" fails.
        validator.RuleFor(x => x.FirstBarcodeValue)
            .NotEmpty().WithMessage(LocalizationManager.GetString(MessageKeys.FirstBarcodeIsRequired))
            .Must(x => x!.Trim().Length == 9 && x.Trim().All(char.IsAsciiDigit)).When(x => !string.IsNullOrWhiteSpace(x.FirstBarcodeValue) && _featureToggleService.FeatureIsEnabled(FeatureToggles.RestrictBarcodeLenghtToNineDigits), ApplyConditionTo.CurrentValidator)
            .WithMessage(LocalizationManager.GetString(MessageKeys.errBarcodeLength));
    }

    /// <summary>
    /// Returns true only when the service reports no duplicate casing and rangeHeld is false.
    /// Otherwise it shows a dialog naming the duplicate's barcode, or the given barcode when no
    /// duplicate is returned, and returns false.
    /// </summary>
    private async Task<bool> FreeAsync(string barcode, int count)
    {
        var (duplicate, rangeHeld) = await _workOrderService.CheckForLocalDuplicateBarcodesAsync(barcode, count);
        if (duplicate == null && !rangeHeld)
            return true;

        await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.msgCasingWithSameBarcodeExistsCopy), duplicate?.Barcode ?? barcode);
        return false;
    }

    /// <summary>
    /// Passes the source casing id, the first barcode and the count to the service, together with
    /// the DefaultLifeToNull toggle, the current options and the user id. The service returns the
    /// casings it created.
    /// </summary>
    private Task<List<Data.WorkOrderCasing>> CopyAsync(string firstBarcode, int count)
        => _workOrderService.CopyCasing(WorkOrderCasingSummary!.Id, firstBarcode, count, _featureToggleService.FeatureIsEnabled(FeatureToggles.DefaultLifeToNull),
            CopyCasingOptions, _userSessionService.CurrentUserContext.User.Id);
}
