/*
 * Backs the page that adds a casing to a work order or edits one already stored on the device.
 * OnNavigatingTo loads the user's settings and the master lists first, then InitAsync copies the
 * casing (or defaults, for a new one) into the bound properties, and only then are change tracking
 * started and CasingLoaded raised. The pick commands all go through PickAsync, which opens the
 * shared search modal. Choosing a new parent value clears the values that depend on it: size
 * clears brand and series, and tread clears width. SaveCasingAsync turns validation on, rejects
 * duplicates among local casings, and writes the form back onto the edited or newly built casing.
 * It then hands the casing, any photo taken here and, for an Adjustment item code, the claim to
 * the work order service. ParseDot is shared by the validators, save and InitAsync's reverse
 * formatting, and it reads _dotYears, which OnNavigatingTo loads.
 */
#nullable disable
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;
using Microsoft.Maui.Media;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.Utilities;
using Retread.Mobile.Mvvm.ViewModels.AdjustmentsClaim;
using Retread.Mobile.Mvvm.ViewModels.Search;
using Retread.Mobile.Mvvm.ViewModels.Support;
using System.Globalization;
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Mvvm.ViewModels.Collection;

/// <summary>
/// One casing of a work order, new (with a scanned or suggested barcode) or on the device: its
/// barcode or RFID, owner, item code, tire, DOT, retread request, wheel, values, serial, vehicle
/// and tag, accept or reject with reasons, grade, comments and photo, and the adjustment claim of
/// an Adjustment casing. Save checks the form and that no other casing on the device holds the
/// barcode or RFID, then stores the casing with its photo and claim.
/// </summary>
public partial class AddEditCasingViewModel : BaseValidatableViewModel<AddEditCasingViewModel>
{
    /// <summary>
    /// Used by the barcode rule when the RestrictBarcodeLenghtToNineDigits toggle is on, so
    /// "012345678" passes while "12345678" or "01234567A" fail.
    /// </summary>
    private const int NineDigits = 9;
    private readonly IWorkOrderService _workOrderService;
    private readonly IMasterDataService _masterDataService;
    private readonly IAccountService _accountService;
    private readonly IUserSessionService _userSessionService;
    private readonly IUserSettingsService _userSettingsService;
    private readonly IFeatureToggleService _featureToggleService;
    private readonly IStorageService _storageService;
    /// <summary>
    /// The two segment items are kept as fields because IsRejected compares the selection to
    /// _rejectOption by reference, so the selection must be one of these exact instances.
    /// </summary>
    private readonly SegmentedControlItem _acceptOption;
    private readonly SegmentedControlItem _rejectOption;
    /// <summary>
    /// Set from the navigation parameter; most commands read its shop and account ids without a
    /// null check, so they need the page to have been opened with a work order.
    /// </summary>
    private WorkOrder _workOrder;
    /// <summary>
    /// Null for a new casing, which picks the AddCasing title and makes save build a casing through
    /// NewCasingAsync; otherwise save edits this instance in place.
    /// </summary>
    private WorkOrderCasing _casing;
    /// <summary>
    /// Loaded in InitAsync for an Adjustment casing and replaced by the claim form's result; save
    /// passes it on only when the saved item code is Adjustment.
    /// </summary>
    private Claim _claim;
    /// <summary>
    /// Read only by InitAsync, so OnNavigatingTo must load it before calling InitAsync.
    /// </summary>
    private bool _autoIncrementBarcode;
    /// <summary>
    /// Holds only a photo captured on this page, and DeletePhoto clears it; a photo already stored
    /// for the casing is shown through Photo but is not copied here.
    /// </summary>
    private byte[] _photoBytes;
    private List<ItemCode> _itemCodes = [];
    private List<WheelType> _wheelTypes = [];
    /// <summary>
    /// Loaded in OnNavigatingTo; ParseDot searches it without a null check, while InitAsync reloads
    /// it only if it is still null.
    /// </summary>
    private List<DOTYear> _dotYears;

    /// <summary>
    /// Raised once per navigation, after every field is filled and change tracking has started.
    /// </summary>
    public event EventHandler CasingLoaded;
    /// <summary>
    /// Raised from OnSelectedItemCodeChanged when the chosen code takes a casing value and that
    /// field is shown.
    /// </summary>
    public event EventHandler FocusCasingValue;

    [ObservableProperty] private string _barcode;
    [ObservableProperty] private bool _scanByCameraEnabled;
    /// <summary>
    /// Also decides whether the barcode is required and which required-message the barcode rule
    /// uses.
    /// </summary>
    [ObservableProperty] private bool _isRfidVisible;
    [ObservableProperty] private string _rfid;
    [ObservableProperty] private AccountSearchListItemViewModel _selectedAccount;
    [ObservableProperty] private ItemCode _selectedItemCode;
    [ObservableProperty] private bool _useAsIs;
    [ObservableProperty] private bool _showEditClaimButton;
    [ObservableProperty] private TireSize _selectedTireSize;
    [ObservableProperty] private TireBrand _selectedTireBrand;
    [ObservableProperty] private TireSeries _selectedTireSeries;
    [ObservableProperty] private string _dotAge;
    [ObservableProperty] private PCTPatternMapping _selectedTread;
    [ObservableProperty] private PCTWidth _selectedWidth;
    [ObservableProperty] private TireBrand _selectedRetreadBrand;
    [ObservableProperty] private TireSeries _selectedRetreadPattern;
    [ObservableProperty] private string _timesRetreaded;
    [ObservableProperty] private string _minRtd;
    [ObservableProperty] private WheelType _selectedWheelType;
    [ObservableProperty] private bool _isRegrooved;
    [ObservableProperty] private string _casingValue;
    [ObservableProperty] private string _serialNumber;
    [ObservableProperty] private string _validSerialNumberCharacters;
    [ObservableProperty] private string _vehicleNumber;
    [ObservableProperty] private string _tireTag;
    [ObservableProperty] private DealerDOT _selectedDealerDot;
    [ObservableProperty] private string _lastDotAge;
    /// <summary>
    /// The attribute makes a change of selection also notify IsRejectReasonVisible, which is
    /// derived from IsRejected.
    /// </summary>
    [ObservableProperty, NotifyPropertyChangedFor(nameof(IsRejectReasonVisible))] private SegmentedControlItem _acceptRejectSelection;
    [ObservableProperty] private LocalizedDamage _selectedRejectReason;
    [ObservableProperty] private LocalizedDamage _selectedRemovalReason;
    [ObservableProperty] private RetreaderCasingGrade _selectedCasingGrade;
    [ObservableProperty] private string _comments;
    [ObservableProperty] private ImageSource _photo;

    public AddEditCasingViewModel(
        INavigationService navigationService,
        ILocalizationManager localizationManager,
        IWorkOrderService workOrderService,
        IMasterDataService masterDataService,
        IAccountService accountService,
        IUserSessionService userSessionService,
        IUserSettingsService userSettingsService,
        IFeatureToggleService featureToggleService,
        IStorageService storageService)
        : base(navigationService, localizationManager)
    {
        _workOrderService = workOrderService;
        _masterDataService = masterDataService;
        _accountService = accountService;
        _userSessionService = userSessionService;
        _userSettingsService = userSettingsService;
        _featureToggleService = featureToggleService;
        _storageService = storageService;
        // Value false for accept and true for reject mirrors the casing's IsRejected flag.
        _acceptOption = new SegmentedControlItem { Text = localizationManager.GetString(MessageKeys.Accept), Value = false };
        _rejectOption = new SegmentedControlItem { Text = localizationManager.GetString(MessageKeys.Reject), Value = true };
        AcceptRejectOptions = [_acceptOption, _rejectOption];
    }

    public string WorkOrderLabel => LocalizationManager.GetString(MessageKeys.WorkOrder);
    public string WorkOrderNumber => _workOrder?.WorkOrderNumber?.ToString();
    public string BarcodeLabel => LocalizationManager.GetString(MessageKeys.Barcode);
    /// <summary>
    /// With RFID shown, the barcode rule lets a filled RFID stand in for the barcode, so the
    /// barcode field is not marked required.
    /// </summary>
    public bool IsBarcodeRequired => !IsRfidVisible;
    public bool IsBarcodeEnabled => true;
    public string RfidLabel => LocalizationManager.GetString(MessageKeys.RFID);
    public int RfidMaxLength => 24;
    public string AccountLabel => LocalizationManager.GetString(MessageKeys.Account);
    public string LocalLabel => LocalizationManager.GetString(MessageKeys.Local);

    /// <summary>A dealer's work order names each casing's owner; a fleet's casings are its own.</summary>
    public bool AccountVisible => _workOrder?.DealerAccountId != null;
    public string ItemCodeLabel => LocalizationManager.GetString(MessageKeys.Itemcode);
    public string UseAsIsLabel => LocalizationManager.GetString(MessageKeys.UseAsIs);
    public bool UseAsIsVisible => true;
    /// <summary>
    /// Shows the complete label until a claim exists; GoToClaimPageAsync raises a change for this
    /// property after it stores a returned claim.
    /// </summary>
    public string EditClaimButtonLabel => LocalizationManager.GetString(_claim == null ? MessageKeys.CompleteDraftClaim : MessageKeys.EditDraftClaim);
    public string TireSizeLabel => LocalizationManager.GetString(MessageKeys.TireSize);
    public string TireBrandLabel => LocalizationManager.GetString(MessageKeys.Brand);
    public string TireSeriesLabel => LocalizationManager.GetString(MessageKeys.Series);
    public bool IsNewTireRequestButtonVisible => true;
    public string NewTireRequestButtonLabel => LocalizationManager.GetString(MessageKeys.RequestNewTireProduct);
    public string DotAgeLabel => LocalizationManager.GetString(MessageKeys.DOTAge);
    public string ValidDotAgeCharacters => RegexFilters.NUMERIC_CHARACTERS_ONLY;
    public string RequestedTreadLabel => LocalizationManager.GetString(MessageKeys.RequestedPattern);
    public string WidthLabel => LocalizationManager.GetString(MessageKeys.Width);
    public string TimesRetreadedLabel => LocalizationManager.GetString(MessageKeys.TimesRetreaded);
    /// <summary>
    /// The toggle visibilities are computed on every read; the blanket OnPropertyChanged in
    /// OnNavigatingTo makes the view read them once the page is set up.
    /// </summary>
    public bool IsTimesRetreadedVisible => !_featureToggleService.FeatureIsEnabled(FeatureToggles.HideTimesRetreadedField);
    public string MinRtdLabel => LocalizationManager.GetString(MessageKeys.MinRTD);
    public string WheelTypeLabel => LocalizationManager.GetString(MessageKeys.WheelType);
    public string IsRegroovedLabel => LocalizationManager.GetString(MessageKeys.IsRegrooved);
    public bool IsRegroovedVisible => !_featureToggleService.FeatureIsEnabled(FeatureToggles.HideIsRegroovedField);
    public string CasingValueLabel => LocalizationManager.GetString(MessageKeys.CasingValue);
    /// <summary>
    /// Hidden only when the current user's context says Hide; any other option shows the field.
    /// </summary>
    public bool IsCasingValueVisible => _userSessionService.CurrentUserContext.CasingValueOption != CasingValueOption.Hide;
    public string SerialNumberLabel => LocalizationManager.GetString(MessageKeys.SerialNumber);
    public bool IsSerialNumberVisible => !_featureToggleService.FeatureIsEnabled(FeatureToggles.HideSerialNumberField);
    public string VehicleNumberLabel => LocalizationManager.GetString(MessageKeys.VehicleNumber);
    public string TireTagLabel => LocalizationManager.GetString(MessageKeys.TireTag);
    public string DealerDotLabel => LocalizationManager.GetString(MessageKeys.DealerDOT);
    public string LastDotAgeLabel => LocalizationManager.GetString(MessageKeys.LastDotAge);
    public bool IsDealerDotVisible => _featureToggleService.FeatureIsEnabled(FeatureToggles.ShowDOTFields);
    public IList<SegmentedControlItem> AcceptRejectOptions { get; }
    public bool IsAcceptRejectVisible => true;
    /// <summary>
    /// Reference comparison: any selection other than the reject item, including null, counts as
    /// accepted.
    /// </summary>
    public bool IsRejected => AcceptRejectSelection == _rejectOption;
    public string RejectReasonLabel => LocalizationManager.GetString(MessageKeys.lblRejectReason);
    public bool IsRejectReasonVisible => IsRejected;
    public string RemovalReasonLabel => LocalizationManager.GetString(MessageKeys.RemovalReason);
    public bool IsRemovalReasonVisible => !_featureToggleService.FeatureIsEnabled(FeatureToggles.HideRemovalReasonField);
    public string GradeLabel => LocalizationManager.GetString(MessageKeys.Grade);
    public string CommentsLabel => LocalizationManager.GetString(MessageKeys.Comments);
    public int CommentsMaxLength => 250;
    public string PhotoLabel => LocalizationManager.GetString(MessageKeys.Photo);
    public string DeletePhotoLabel => LocalizationManager.GetString(MessageKeys.DeletePhoto);
    /// <summary>
    /// Needs both device capture support and the attach-photo permission; TakePhotoAsync checks it
    /// again before opening the camera.
    /// </summary>
    public bool IsCameraAvailable => MediaPicker.Default.IsCaptureSupported
        && _userSessionService.UserHasAccess(MobilePermission.Collection.Casings.Feature, MobilePermission.Collection.Casings.Operations.AttachPhoto);

    /// <summary>
    /// Order matters: settings and lists are loaded before InitAsync, which reads them; width
    /// follows InitAsync; tracking starts last, so the loaded values are already in place when it
    /// begins.
    /// </summary>
    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // Any other parameter type leaves work order, casing and barcode null.
        var (workOrder, casing, barcode) = parameter is AddEditCasingViewModelParameters x ? (x.WorkOrder, x.Casing, x.IncomingBarcode) : (null, null, null);
        _workOrder = workOrder;
        _casing = casing;
        var userId = _userSessionService.CurrentUserContext.User.Id;
        PageTitle = LocalizationManager.GetString(casing == null ? MessageKeys.AddCasing : MessageKeys.CasingDetails);
        // The three user settings drive barcode suggestion in InitAsync, the scan commands, and
        // RFID visibility and validation.
        _autoIncrementBarcode = await _userSettingsService.GetAutoIncrementBarcodeSettingAsync(userId);
        ScanByCameraEnabled = await _userSettingsService.GetCameraBarcodeScannerSettingAsync(userId);
        IsRfidVisible = await _userSettingsService.GetRFIDSettingAsync(userId);
        // InitAsync matches item code and wheel type against these lists, so they must be loaded
        // first.
        _itemCodes = await _masterDataService.GetItemCodesAsync();
        _wheelTypes = await _masterDataService.GetWheelTypesAsync();
        _dotYears = await _masterDataService.GetDOTYearsAsync();
        // Stored photo bytes are loaded onto the passed casing itself, so InitAsync can show them
        // when the casing has no photo URL.
        if (casing != null)
            casing.PhotoBytes ??= await _storageService.GetCasingPhotoAsync(casing.Id);
        await InitAsync(casing, barcode);
        // Width is looked up here by its id, taking the first match or null; InitAsync does not
        // fill it. Setting the tread in InitAsync assigns the property directly rather than
        // through SelectTreadAsync, so this width is not cleared afterwards.
        SelectedWidth = casing?.RequestedPCTWidthId is { } width ? (await _masterDataService.GetPCTWidthsByIdAsync([width])).FirstOrDefault() : null;
        // An empty name tells bindings that every property changed, which refreshes the computed
        // labels, visibilities and WorkOrderNumber.
        OnPropertyChanged(string.Empty);
        var navigating = await base.OnNavigatingTo(parameter);
        StartTrackingChanges();
        CasingLoaded?.Invoke(this, EventArgs.Empty);
        return navigating;
    }

    /// <summary>
    /// Generated hook that runs on every change of SelectedItemCode, including the one made in
    /// InitAsync, so the claim button follows the current code: for example, an Adjustment code
    /// shows the button and any other code hides it.
    /// </summary>
    partial void OnSelectedItemCodeChanged(ItemCode value)
    {
        ShowEditClaimButton = value?.Id == ItemCodeIds.Adjustment;
        if (value != null && ItemCodeIds.IsValidForCasingValue(value.Id) && IsCasingValueVisible)
            FocusCasingValue?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// ScanAsync gives null when camera scanning is off or nothing was read, and the current value
    /// is then kept.
    /// </summary>
    [RelayCommand]
    private async Task ScanBarcodeAsync() => Barcode = await ScanAsync() ?? Barcode;

    [RelayCommand]
    private async Task ScanVehicleNumberAsync() => VehicleNumber = await ScanAsync() ?? VehicleNumber;

    [RelayCommand]
    private async Task ScanTireTagAsync() => TireTag = await ScanAsync() ?? TireTag;

    [RelayCommand]
    private async Task SearchForAccountAsync()
    {
        // Account search is scoped to the billing shop, or to the retread shop when the work order
        // has none.
        var account = await NavigationService.PushModalAsync<AccountSearchViewModel, AccountSearchViewModelParameters, AccountSearchListItemViewModel>(
            new AccountSearchViewModelParameters { BillingShopId = _workOrder.BillingShopId ?? _workOrder.RetreadShopId });
        // Leaving the search without a pick keeps the current account.
        if (account != null)
            SelectedAccount = account;
    }

    [RelayCommand]
    private void ClearAccount() => SelectedAccount = null;

    [RelayCommand]
    private async Task SelectItemCodeAsync()
        => SelectedItemCode = await PickAsync(MessageKeys.Itemcode, _itemCodes.Where(x => x.IsAvailableForRetreader), x => $"{x.Code} - {x.Description}", SelectedItemCode);

    [RelayCommand]
    private void ClearItemCode() => SelectedItemCode = null;

    [RelayCommand]
    private async Task SelectTireSizeAsync()
    {
        // Sizes come from the work order's retread shop. Brand and series are cleared only when
        // the size really changes, because leaving the picker returns the current size.
        var size = await PickAsync(MessageKeys.TireSize, await _masterDataService.GetTireSizesAsync(_workOrder.RetreadShopId), x => x.Name, SelectedTireSize);
        if (size != SelectedTireSize)
            (SelectedTireSize, SelectedTireBrand, SelectedTireSeries) = (size, null, null);
    }

    [RelayCommand]
    private void ClearTireSize() => (SelectedTireSize, SelectedTireBrand, SelectedTireSeries) = (null, null, null);

    [RelayCommand]
    private async Task SelectTireBrandAsync()
    {
        // Brands are listed per size, so without a size the command does nothing.
        if (SelectedTireSize == null)
            return;

        var brand = await PickAsync(MessageKeys.Brand, await _masterDataService.GetTireBrandsBySizeAsync(SelectedTireSize.Id), x => x.Name, SelectedTireBrand);
        if (brand != SelectedTireBrand)
            (SelectedTireBrand, SelectedTireSeries) = (brand, null);
    }

    [RelayCommand]
    private void ClearTireBrand() => (SelectedTireBrand, SelectedTireSeries) = (null, null);

    [RelayCommand]
    private async Task SelectTireSeriesAsync()
    {
        // Series are listed per size and brand; because clearing or changing the size also clears
        // the brand, a brand here is expected to come with a size.
        if (SelectedTireBrand != null)
            SelectedTireSeries = await PickAsync(MessageKeys.Series, await _masterDataService.GetTireSeriesBySizeAndBrandAsync(SelectedTireSize.Id, SelectedTireBrand.Id), x => x.Name, SelectedTireSeries);
    }

    [RelayCommand]
    private void ClearTireSeries() => SelectedTireSeries = null;

    [RelayCommand]
    private void ClearDotAge() => DotAge = null;

    [RelayCommand]
    private async Task SelectTreadAsync()
    {
        // Widths depend on the pattern, so picking a different tread clears the width.
        var tread = await PickAsync(MessageKeys.RequestedPattern, await _masterDataService.GetPCTPatternsByRetreadShopAsync(_workOrder.RetreadShopId), x => x.DisplayName, SelectedTread);
        if (tread != SelectedTread)
            (SelectedTread, SelectedWidth) = (tread, null);
    }

    [RelayCommand]
    private void ClearTread() => (SelectedTread, SelectedWidth) = (null, null);

    [RelayCommand]
    private async Task SelectWidthAsync()
    {
        if (SelectedTread != null)
            SelectedWidth = await PickAsync(MessageKeys.Width, await _masterDataService.GetPCTWidthsByPatternIdAsync(SelectedTread.Id), x => x.Name, SelectedWidth);
    }

    [RelayCommand]
    private void ClearWidth() => SelectedWidth = null;

    [RelayCommand]
    private async Task SearchForWheelTypeAsync() => SelectedWheelType = await PickAsync(MessageKeys.WheelType, _wheelTypes, x => x.Name, SelectedWheelType);

    [RelayCommand]
    private async Task SelectDealerDotAsync()
        => SelectedDealerDot = await PickAsync(MessageKeys.DealerDOT, await _masterDataService.GetDealerDOTsForCurrentUserAsync(), x => x.DisplayName, SelectedDealerDot);

    [RelayCommand]
    private void ClearDealerDot() => SelectedDealerDot = null;

    [RelayCommand]
    private async Task SelectRejectReasonAsync()
        => SelectedRejectReason = await PickAsync(MessageKeys.lblRejectReason, await _masterDataService.GetTireRejectConditionsAsync(_workOrder.RetreadShopId), x => x.DisplayName, SelectedRejectReason);

    [RelayCommand]
    private void ClearRejectReason() => SelectedRejectReason = null;

    [RelayCommand]
    private async Task SelectRemovalReasonAsync()
        => SelectedRemovalReason = await PickAsync(MessageKeys.RemovalReason, await _masterDataService.GetTireRemovalReasonsAsync(), x => x.DisplayName, SelectedRemovalReason);

    [RelayCommand]
    private void ClearRemovalReason() => SelectedRemovalReason = null;

    [RelayCommand]
    private async Task SelectCasingGradeAsync()
        => SelectedCasingGrade = await PickAsync(MessageKeys.Grade, await _masterDataService.GetCasingGradesAsync(), x => $"{x.Grade} - {x.Description}", SelectedCasingGrade);

    [RelayCommand]
    private void ClearCasingGrade() => SelectedCasingGrade = null;

    /// <summary>The claim of this Adjustment casing, raised or edited on the claim form; it is saved with the casing.</summary>
    [RelayCommand]
    private async Task GoToClaimPageAsync()
    {
        // Builds a short tire description from the names that are filled, separated by spaces: for
        // example, size "A", brand "B" and no series give "A B".
        var tire = string.Join(" ", new[] { SelectedTireSize?.Name, SelectedTireBrand?.Name, SelectedTireSeries?.Name }.Where(x => !string.IsNullOrEmpty(x)));
        // The claim form receives a casing built from the current, unsaved form values, with Id 0
        // for a new casing and the account falling back to the work order's fleet, then dealer
        // account.
        var claim = await NavigationService.PushModalAsync<ClaimFormViewModel, ClaimFormViewModelParameters, Claim>(new ClaimFormViewModelParameters
        {
            Casing = new WorkOrderCasing { Id = _casing?.Id ?? 0, Barcode = Barcode, TireSizeId = SelectedTireSize?.Id ?? 0, AccountId = SelectedAccount?.Account?.Id ?? _workOrder.FleetAccountId ?? _workOrder.DealerAccountId, AccountLocationId = SelectedAccount?.Location?.Id ?? _workOrder.FleetAccountLocationId ?? _workOrder.DealerAccountLocationId, RetreadShopId = _workOrder.RetreadShopId },
            Claim = _claim,
            TireDetails = tire,
        });
        // A null result means the claim form was left without a claim, so the existing claim is
        // kept.
        if (claim == null)
            return;

        _claim = claim;
        OnPropertyChanged(nameof(EditClaimButtonLabel));
    }

    [RelayCommand]
    private Task GoToNewTireProductPageAsync() => NavigationService.PushAsync<NewTireRequestViewModel>();

    [RelayCommand]
    private async Task TakePhotoAsync()
    {
        // Nothing happens without camera access or when the capture is cancelled.
        if (!IsCameraAvailable || await MediaPicker.Default.CapturePhotoAsync() is not { } file)
            return;

        // The photo is copied into memory so the bytes can be saved later, and the image factory
        // below can create a fresh stream each time the image loads.
        await using var stream = await file.OpenReadAsync();
        using var bytes = new MemoryStream();
        await stream.CopyToAsync(bytes);
        _photoBytes = bytes.ToArray();
        Photo = ImageSource.FromStream(() => new MemoryStream(_photoBytes));
    }

    /// <summary>
    /// Clears both the shown image and the captured bytes; save removes a stored photo only when
    /// the edited casing has ImageUpdated set.
    /// </summary>
    [RelayCommand]
    private void DeletePhoto() => (Photo, _photoBytes) = (null, null);

    /// <summary>Checks the form and that no other casing on the device holds the barcode or RFID; stores the casing and goes back.</summary>
    [RelayCommand]
    private async Task SaveCasingAsync()
    {
        // Validation is switched on here so errors show only after the first save attempt.
        EnableValidation = true;
        if (await HasErrorsAsync())
            return;

        // Id 0 stands for a new casing; comparing ids keeps the edited casing from counting as its
        // own duplicate.
        var id = _casing?.Id ?? 0;
        if (!string.IsNullOrEmpty(Barcode) && (await _workOrderService.GetLocalCasingsByBarcodeAsync(Barcode)).Any(x => x.Id != id))
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.msgCasingWithSameBarcodeExists), Barcode);
            return;
        }

        // Same uniqueness check for RFID, run only after the barcode check passes.
        if (!string.IsNullOrEmpty(Rfid) && (await _workOrderService.GetLocalCasingsByRfidAsync(Rfid)).Any(x => x.Id != id))
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.msgCasingWithSameRFIDExists), Rfid);
            return;
        }

        // An existing casing is changed in place; a new one gets its work order fields and next
        // line number from NewCasingAsync.
        var casing = _casing ?? await NewCasingAsync();
        // Blank or whitespace barcode and RFID are stored as null, and other values are trimmed.
        casing.Barcode = string.IsNullOrWhiteSpace(Barcode) ? null : Barcode.Trim();
        casing.RFID = string.IsNullOrWhiteSpace(Rfid) ? null : Rfid.Trim();
        (casing.AccountId, casing.AccountLocationId) = SelectedAccount != null
            ? (SelectedAccount.Account.Id, SelectedAccount.Location?.Id)
            : (_workOrder.FleetAccountId ?? _workOrder.DealerAccountId, _workOrder.FleetAccountLocationId ?? _workOrder.DealerAccountLocationId);
        // The validators have already ensured that an item code and a tire size are selected, so
        // these reads do not meet null.
        casing.ItemCodeId = SelectedItemCode.Id;
        // The UseAsIs switch chooses between the two repair designations.
        casing.RepairDesignationId = UseAsIs ? RepairDesignationIds.UseAsIsCollection : RepairDesignationIds.NotIdentified;
        casing.TireSizeId = SelectedTireSize.Id;
        casing.TireBrandId = SelectedTireBrand?.Id;
        casing.TirePatternId = SelectedTireSeries?.Id;
        (casing.DotWeek, casing.DotYearId) = ParseDot(DotAge);
        casing.RequestedPCTPatternId = SelectedTread?.Id;
        casing.RequestedPCTWidthId = SelectedWidth?.Id;
        casing.RetreadBrandId = SelectedRetreadBrand?.Id;
        casing.RetreadPatternId = SelectedRetreadPattern?.Id;
        // Empty or non-numeric text stores null rather than 0.
        casing.Life = int.TryParse(TimesRetreaded, out var life) ? life : null;
        // Parsed with the invariant culture, so "8.5" gives 8.5 on any device locale; text that
        // does not parse stores null.
        casing.MinimumRetreadDepth = decimal.TryParse(MinRtd, NumberStyles.Number, CultureInfo.InvariantCulture, out var rtd) ? rtd : null;
        // No wheel type stores 0.
        casing.WheelType = (int)(SelectedWheelType?.Id ?? 0);
        casing.IsRegrooved = IsRegrooved;
        // The validator has already required a non-negative invariant-culture number or empty
        // text, which is stored as null.
        casing.CasingValue = decimal.TryParse(CasingValue, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : null;
        casing.TireSerialNumber = SerialNumber;
        casing.VehicleNumber = VehicleNumber;
        casing.TireTag = TireTag;
        casing.LastDealerDOTId = (int?)SelectedDealerDot?.Id;
        (casing.LastRetreadedWeekNumber, casing.LastRetreadedDOTYearId) = ParseDot(LastDotAge);
        // An accepted casing clears the reject cause and time; a rejected one keeps its earlier
        // reject time, or takes the current UTC time the first time.
        casing.IsRejected = IsRejected;
        casing.RejectCauseId = IsRejected ? SelectedRejectReason?.Id : null;
        casing.RejectedAt = IsRejected ? casing.RejectedAt ?? DateTime.UtcNow : null;
        casing.RemovalReasonId = SelectedRemovalReason?.Id;
        casing.Grade = SelectedCasingGrade?.Grade;
        casing.Comments = Comments;
        // For an existing casing whose photo had been updated, a removed photo also deletes the
        // stored file and resets the flag.
        if (Photo == null && _casing?.ImageUpdated == true)
        {
            _storageService.RemoveCasingPhoto(casing.Id);
            casing.ImageUpdated = false;
        }

        // A false result shows a failure dialog and leaves the page open with the form intact.
        if (!await _workOrderService.AddUpdateCasingAsync(casing, _photoBytes, casing.ItemCodeId == ItemCodeIds.Adjustment ? _claim : null))
        {
            await NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.SaveFailed));
            return;
        }

        // Tracking stops before leaving so the saved page is not treated as having unsaved
        // changes.
        StopTrackingChanges();
        await NavigationService.PopAsync();
    }

    /// <summary>
    /// The rules are set once, and the required-barcode message is chosen by IsRfidVisible at that
    /// moment.
    /// </summary>
    protected override void SetupSynchronousValidators(AbstractValidator<AddEditCasingViewModel> validator)
    {
        // The barcode is required only while the RFID is blank. The nine-digit rule applies only
        // to a non-empty barcode and only with its toggle on.
        validator.RuleFor(x => x.Barcode)
            .NotEmpty().When(x => string.IsNullOrWhiteSpace(x.Rfid), ApplyConditionTo.CurrentValidator).WithMessage(LocalizationManager.GetString(IsRfidVisible ? MessageKeys.lblRfidOrBarcodeRequired : MessageKeys.Barcodeisrequired))
            .Must(x => x.Length == NineDigits && x.All(char.IsAsciiDigit)).When(x => !string.IsNullOrEmpty(x.Barcode) && _featureToggleService.FeatureIsEnabled(FeatureToggles.RestrictBarcodeLenghtToNineDigits), ApplyConditionTo.CurrentValidator)
            .WithMessage(LocalizationManager.GetString(MessageKeys.errBarcodeLength));
        // Save reads Id from both of these selections without a null check, so these two rules
        // must stay in place.
        validator.RuleFor(x => x.SelectedItemCode).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.errItemcodeRequired));
        validator.RuleFor(x => x.SelectedTireSize).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.errTireSizeRequired));
        // DOT age is required only under its toggle, and any entered value must parse through
        // ParseDot, so "0723" passes only if the device knows a year displayed as "23".
        validator.RuleFor(x => x.DotAge)
            .NotEmpty().When(_ => _featureToggleService.FeatureIsEnabled(FeatureToggles.RequireDotAgeField), ApplyConditionTo.CurrentValidator).WithMessage(LocalizationManager.GetString(MessageKeys.DOTAgeRequired))
            .Must(x => string.IsNullOrEmpty(x) || ParseDot(x).Year != null).WithMessage(LocalizationManager.GetString(MessageKeys.InvalidWeekAndYear));
        // The last DOT age is optional but must also parse when entered.
        validator.RuleFor(x => x.LastDotAge)
            .Must(x => string.IsNullOrEmpty(x) || ParseDot(x).Year != null).WithMessage(LocalizationManager.GetString(MessageKeys.InvalidWeekAndYear));
        // Empty text is allowed; otherwise the value must be an invariant-culture number of zero
        // or more.
        validator.RuleFor(x => x.CasingValue)
            .Must(x => string.IsNullOrEmpty(x) || decimal.TryParse(x, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) && value >= 0)
            .WithMessage(LocalizationManager.GetString(MessageKeys.InvalidCasingValue));
        // A reject reason is required only when reject is selected.
        validator.RuleFor(x => x.SelectedRejectReason).NotNull().When(x => x.IsRejected, ApplyConditionTo.CurrentValidator).WithMessage(LocalizationManager.GetString(MessageKeys.errRejectCauseRequired));
        validator.RuleFor(x => x.Comments).MaximumLength(CommentsMaxLength);
    }

    /// <summary>"WWYY": a week (1 to 53) and a DOT year the device knows; nulls when it is no such value.</summary>
    private (int? Week, long? Year) ParseDot(string dot)
    {
        // Anything other than four characters with a first pair from 01 to 53 fails: "0723" gives
        // week 7, while "5423" and "723" give nulls.
        if (dot is not { Length: 4 } || !int.TryParse(dot[..2], out var week) || week is < 1 or > 53)
            return (null, null);

        // The last two characters must equal a known DOT year's display text; the year's id is
        // returned, not the text, and an unknown year drops the week too.
        return _dotYears.FirstOrDefault(x => x.DisplayDOTYear == dot[2..]) is { } year ? (week, year.Id) : (null, null);
    }

    /// <summary>A new casing of the work order, on its next line, collected now.</summary>
    private async Task<WorkOrderCasing> NewCasingAsync()
    {
        var casings = await _workOrderService.GetLocalCasingsAsync(_workOrder.Id) ?? [];
        return new WorkOrderCasing
        {
            Id = UniqueIdGenerator.GetUniqueId(),
            WorkOrderId = _workOrder.Id,
            WorkOrderNumber = _workOrder.WorkOrderNumber,
            RetreadShopId = _workOrder.RetreadShopId,
            CurrentBillingShopId = _workOrder.BillingShopId,
            OriginalBillingShopId = _workOrder.BillingShopId,
            CustomerReferenceNumber = _workOrder.CustomerReferenceNo,
            LineNumber = (short)((casings.Max(x => x.LineNumber) ?? 0) + 1),
            IsActive = true,
            Scanned = true,
            CollectedAt = DateTime.UtcNow,
        };
    }

    /// <summary>The casing's owner: the one it names, else the work order's account.</summary>
    private async Task PopulateAccount(WorkOrderCasing casing)
    {
        // The owner is the casing's own account, else the work order's fleet account, else its
        // dealer account.
        var accountId = casing?.AccountId ?? _workOrder.FleetAccountId ?? _workOrder.DealerAccountId;
        // The location follows the same source as the account: once the casing names an account,
        // its own location is used even when that is null.
        var locationId = casing?.AccountId != null ? casing.AccountLocationId : _workOrder.FleetAccountLocationId ?? _workOrder.DealerAccountLocationId;
        // An account id the service cannot find leaves the selection empty.
        SelectedAccount = accountId != null && await _accountService.GetAccountByIdAsync(accountId) is { } account
            ? new AccountSearchListItemViewModel(new AccountLocationSearchItem { Account = account, Location = await _accountService.GetLocationByIdAsync(locationId) }, LocalizationManager.GetString(MessageKeys.Cash), LocalLabel)
            : null;
    }

    /// <summary>
    /// An existing casing shows its Life, or nothing if it has none; a new casing starts at "0"
    /// unless the DefaultLifeToNull toggle is on.
    /// </summary>
    private void PopulateTimesRetreaded(WorkOrderCasing casing)
        => TimesRetreaded = casing?.Life?.ToString() ?? (casing == null && !_featureToggleService.FeatureIsEnabled(FeatureToggles.DefaultLifeToNull) ? "0" : null);

    /// <summary>A code read by the camera, when the camera scanner is on.</summary>
    private async Task<string> ScanAsync()
        => ScanByCameraEnabled ? await NavigationService.PushModalAsync<BarcodeCaptureViewModel, object, string>(null) : null;

    /// <summary>Picks one of the items in the generic picker; the current one stays when the picker is left.</summary>
    private async Task<T> PickAsync<T>(string titleKey, IEnumerable<T> items, Func<T, string> text, T current) where T : class
    {
        // Items are wrapped for the shared search page, which marks the current item by reference
        // equality.
        var picked = await NavigationService.PushModalAsync<BaseSearchViewModel, SearchParameter, BaseSearchListItemViewModel>(new SearchParameter
        {
            PageTitle = LocalizationManager.GetString(titleKey),
            Items = items.Select(x => new BaseSearchListItemViewModel { DisplayText = text(x), Item = x, IsSelected = x == current }).ToList(),
        });
        // A cancelled pick returns current, so pickers never clear a value; the Clear commands do
        // that.
        return picked?.Item as T ?? current;
    }

    /// <summary>
    /// Public so it can be called on its own, but it relies on _workOrder, _itemCodes and
    /// _wheelTypes already being loaded by OnNavigatingTo.
    /// </summary>
    public async Task InitAsync(WorkOrderCasing? casing = null, string? incomingBarcode = null)
    {
        // Suggest a barcode only for a new casing with no incoming barcode. Otherwise the casing's
        // barcode wins over the incoming one.
        if (_autoIncrementBarcode && casing is null && string.IsNullOrWhiteSpace(incomingBarcode))
        {
            //if we want to use auto incrementing barcodes, and we don't have an incoming barcode or value being edited
            //then we should use any last values to update the barcode to be saved
            var savedCasings = await _workOrderService.GetLocalCasingsAsync(_workOrder.Id);
            // Barcodes that do not parse as a long count as 0, and the saved length is kept so
            // leading zeros survive. For example, "000123" is the highest, so the next is
            // "000124".
            var highestBarcode = savedCasings.Select(x => new
            {
                Value = long.TryParse(x.Barcode, out var v) ? v : 0,
                x.Barcode.Length
            })
                .OrderByDescending(x => x.Value)
                .FirstOrDefault();

            // If nothing is saved, or no barcode is numeric and above 0, no barcode is suggested.
            Barcode = highestBarcode is null || highestBarcode.Value == 0
                ? null
                : $"{highestBarcode.Value + 1}".PadLeft(highestBarcode.Length, '0');
        }
        else
        {
            Barcode = casing?.Barcode ?? incomingBarcode;
            
            // A claim is looked up only for this item code. The edit-claim button is only ever set
            // here, never cleared.
            if (casing?.ItemCodeId == ItemCodeIds.Adjustment)
            {
                // The claim, when found, is kept for the claim form and is sent again when the
                // casing is saved.
                _claim = await _masterDataService.GetClaimByCasingIdAsync(casing.Id);

                if (_claim is not null)
                {
                    ShowEditClaimButton = true;
                }
            }
        }

        // Every field below is set for a new casing too, mostly to null, so no value is carried
        // over from an earlier use of this view model.
        Rfid = casing?.RFID;
        await PopulateAccount(casing);
        PopulateTimesRetreaded(casing);
        // An id missing from the list gives null. Setting the code fires
        // OnSelectedItemCodeChanged, which recomputes the claim button and may raise
        // FocusCasingValue.
        SelectedItemCode = _itemCodes.FirstOrDefault(x => x.Id == casing?.ItemCodeId);
        UseAsIs = casing?.RepairDesignationId == RepairDesignationIds.UseAsIsCollection;
        // Each stored id is resolved through the master data service, and it is passed even when
        // null.
        SelectedTireSize = casing is null
            ? null
            : (await _masterDataService.GetTireSizeByIdAsync(casing.TireSizeId));
        SelectedTireBrand = casing is null
            ? null
            : (await _masterDataService.GetTireBrandByIdAsync(casing.TireBrandId));
        SelectedTireSeries = casing is null
            ? null
            : (await _masterDataService.GetTireSeriesByIdAsync(casing.TirePatternId));
        SelectedTread = casing is null
            ? null
            : (await _masterDataService.GetPCTPatternByIdAsync(casing.RequestedPCTPatternId));
        // The stored wheel type is an int matched against the list ids, so 0 or an unknown id
        // selects nothing.
        SelectedWheelType = _wheelTypes.FirstOrDefault(x => x.Id == casing?.WheelType);
        IsRegrooved = casing?.IsRegrooved ?? false;
        // Invariant culture keeps "." as the separator whatever the device locale.
        MinRtd = casing?.MinimumRetreadDepth?.ToString("G29", CultureInfo.InvariantCulture);
        SelectedRetreadBrand = casing is null
            ? null
            : (await _masterDataService.GetRetreadBrandByIdAsync(casing.RetreadBrandId));
        SelectedRetreadPattern = casing is null
            ? null
            : (await _masterDataService.GetRetreadPatternByIdAsync(casing.RetreadPatternId));

        // The DOT age is rebuilt only when both the week and the year id are stored.
        if (casing?.DotWeek is not null && casing?.DotYearId is not null)
        {
            // DOT years are fetched at most once and reused for the last-retread date below.
            _dotYears ??= await _masterDataService.GetDOTYearsAsync();
            // The week is padded to two digits, so week 7 gives "07" followed by the year's
            // display text. If the year id is not found, only the week remains.
            DotAge = $"{casing.DotWeek:00}{_dotYears.FirstOrDefault(x => x.Id == casing.DotYearId)?.DisplayDOTYear}";
        }
        else
        {
            DotAge = null;
        }

        // A null stored value interpolates to empty text, which the casing value rule accepts.
        CasingValue = casing is null
            ? null
            : $"{casing.CasingValue}";
        SerialNumber = casing?.TireSerialNumber;
        VehicleNumber = casing?.VehicleNumber;
        // The null-coalescing operator binds before the conditional, so a new casing or a null
        // flag selects accept.
        AcceptRejectSelection = casing?.IsRejected ?? false
            ? _rejectOption
            : _acceptOption;
        TireTag = casing?.TireTag;
        // Removal and reject reasons are both read through the damage lookup, each by its own
        // stored id.
        SelectedRemovalReason = casing is null
            ? null
            : (await _masterDataService.GetDamageByIdAsync(casing.RemovalReasonId, true));
        SelectedCasingGrade = casing is null
            ? null
            : (await _masterDataService.GetCasingGradeByNameAsync(casing.Grade));
        SelectedRejectReason = casing is null
            ? null
            : (await _masterDataService.GetDamageByIdAsync(casing.RejectCauseId, true));

        // The last retread date is rebuilt like the DOT age, from its own week and DOT year id.
        if (casing?.LastRetreadedWeekNumber is not null && casing?.LastRetreadedDOTYearId is not null)
        {
            _dotYears ??= await _masterDataService.GetDOTYearsAsync();
            LastDotAge = $"{casing.LastRetreadedWeekNumber:00}{_dotYears.FirstOrDefault(x => x.Id == casing.LastRetreadedDOTYearId)?.DisplayDOTYear}";
        }
        else
        {
            LastDotAge = null;
        }

        // The dealer DOT is looked up by the stored id, null for a new casing.
        SelectedDealerDot = casing is null
            ? null
            : (await _masterDataService.GetDealerDOTByIdAsync(casing.LastDealerDOTId));
        // A photo URL is not checked here beyond being non-blank.
        Comments = casing?.Comments;
        
        // A photo URL takes priority over stored bytes. It must be an absolute URI, or Uri throws.
        if (!string.IsNullOrWhiteSpace(casing?.PhotoURL))
        {
            Photo = ImageSource.FromUri(new Uri(casing.PhotoURL));
        }
        else
        {
            // Reads the bytes that OnNavigatingTo loaded from storage when the casing had none.
            var photoBytes = casing?.PhotoBytes;

            // Null or empty bytes give no photo. The factory makes a fresh stream each time the
            // image is loaded.
            Photo = (photoBytes?.Length ?? 0) == 0 
                ? null
#pragma warning disable CA2000
                : ImageSource.FromStream(() => new MemoryStream(photoBytes));
#pragma warning restore CA2000
        }
    }
}
