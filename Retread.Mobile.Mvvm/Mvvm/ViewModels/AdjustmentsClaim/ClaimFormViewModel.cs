/*
 * Runs the claim form for one casing. OnNavigatingTo first resolves the claim: the one passed in,
 * else the stored claim of a saved casing, else a new claim seeded from the casing. It then loads
 * the picker lists, and LoadAsync fills the form from the claim. Choosing a failure type, brand or
 * pattern starts a background load of the dependent list through the generated change handlers, so
 * failure details, patterns and widths cascade, while the Is...Visible properties decide which
 * fields are shown and saved. SaveClaimAsync validates, copies the form onto the claim, clearing
 * hidden fields, and pops the modal with it.
 */
using System.Globalization;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.Utilities;
using Retread.Mobile.Mvvm.ViewModels.Search;
using System.Diagnostics.CodeAnalysis;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.ViewModels.AdjustmentsClaim;

/// <summary>
/// The adjustment claim of a casing (see ClaimFormViewModelParameters): the manufacturing dealer,
/// the customer (the casing's owner or another, typed in), the type of adjustment with the
/// retread's brand, pattern and width, the failure, the tread depth readings, the last retread
/// date, the casing value and notes. Save returns the filled claim (with its id) to the caller
/// (PopModalAsync), which stores it with the casing.
/// </summary>
public partial class ClaimFormViewModel : BaseValidatableViewModel<ClaimFormViewModel>
{
    private readonly IMasterDataService _masterDataService;
    private readonly IAccountService _accountService;
    private readonly IUserSessionService _userSessionService;
    private readonly IFeatureToggleService _featureToggleService;
    /// <summary>
    /// Set by OnNavigatingTo; the handlers and commands below read them, so they assume navigation
    /// has already happened.
    /// </summary>
    private Casing _casing = null!;
    private Claim _claim = null!;
    /// <summary>
    /// _typeOfFailures backs TypeOfFailures, which is empty until it is loaded. _dotYears is shared
    /// by LoadAsync, LastRetreadAsync and the LastRetread rule, and that rule rejects every
    /// non-empty value while it is null.
    /// </summary>
    private List<ClaimAdjustmentType>? _typeOfAdjustments;
    private List<DamageCategory>? _typeOfFailures;
    private List<LocalizedDamage>? _failureInformationList;
    private List<DOTYear>? _dotYears;

    /// <summary>
    /// Raised when a newly chosen adjustment type makes the casing value visible, so the page can
    /// move focus to that entry.
    /// </summary>
    public event EventHandler? FocusCasingValue;

    [ObservableProperty]
    private string? _barcode;

    [ObservableProperty]
    private string? _tireDetails;

    [ObservableProperty]
    private DealerDOT? _selectedManufacturingDealer;

    [ObservableProperty]
    private List<DealerDOT> _manufacturingDealers = [];

    /// <summary>
    /// Set from the action sheet, from LoadAsync or from the IsCasingOwnerSelected handler; each
    /// change recomputes the two customer flags.
    /// </summary>
    [ObservableProperty]
    private ClaimCustomerTypeItem? _selectedClaimCustomerType;

    [ObservableProperty]
    private DamageCategory? _selectedTypeOfFailure;

    /// <summary>
    /// Replaced as a whole by FailureInformationOfAsync whenever the failure type changes.
    /// </summary>
    [ObservableProperty]
    private List<LocalizedDamage> _failureInformation = [];

    [ObservableProperty]
    private LocalizedDamage? _selectedFailureInformation;

    [ObservableProperty]
    private List<TireBrand> _retreadBrandList = [];

    [ObservableProperty]
    private List<PCTPatternMapping> _retreadPatternList = [];

    [ObservableProperty]
    private List<PCTWidth> _widthList = [];

    [ObservableProperty]
    private string? _casingValue;

    [ObservableProperty]
    private bool _isCasingValueEnabled = true;

    [ObservableProperty]
    private string? _adjustmentNotes;

    /// <summary>
    /// Labels held in fields are read once here; the label properties further down read the
    /// localization manager on each access instead.
    /// </summary>
    public ClaimFormViewModel(
        INavigationService navigationService,
        ILocalizationManager localizationManager,
        IMasterDataService masterDataService,
        IAccountService accountService,
        IUserSessionService userSessionService,
        IFeatureToggleService featureToggleService)
        : base(navigationService, localizationManager)
    {
        _masterDataService = masterDataService;
        _accountService = accountService;
        _userSessionService = userSessionService;
        _featureToggleService = featureToggleService;
        PageTitle = localizationManager.GetString(MessageKeys.DraftClaim);
        // The action sheet shows these labels and maps the answer back by label, so two equal
        // labels would resolve to the first item.
        ClaimCustomerTypes =
        [
            new ClaimCustomerTypeItem { Id = 1, CustomerType = ClaimCustomerType.CasingOwner, Label = localizationManager.GetString(MessageKeys.lblCasingOwner) },
            new ClaimCustomerTypeItem { Id = 2, CustomerType = ClaimCustomerType.Other, Label = localizationManager.GetString(MessageKeys.Other) },
        ];
        typeOfAdjustmentLabel = localizationManager.GetString(MessageKeys.TypeOfAdjustment);
        retreadBrandLabel = localizationManager.GetString(MessageKeys.RetreadBrand);
        retreadPatternLabel = localizationManager.GetString(MessageKeys.RetreadPattern);
        widthLabel = localizationManager.GetString(MessageKeys.Width);
        rtdReading1Label = localizationManager.GetString(MessageKeys.RTDReading1);
        rtdReading2Label = localizationManager.GetString(MessageKeys.RTDReading2);
        rtdReading3Label = localizationManager.GetString(MessageKeys.RTDReading3);
        rtdReading4Label = localizationManager.GetString(MessageKeys.RTDReading4);
        // The four tread readings and the last retread share the digits-only filter; the text is
        // parsed only on save.
        validMinRtdCharacters = RegexFilters.NUMERIC_CHARACTERS_ONLY;
        lastRetreadLabel = localizationManager.GetString(MessageKeys.LastRetread);
        validLastRetreadCharacters = RegexFilters.NUMERIC_CHARACTERS_ONLY;
        adjustmentNotesLabel = localizationManager.GetString(MessageKeys.AdjustmentNotes);
    }

    public IEnumerable<ClaimCustomerTypeItem> ClaimCustomerTypes { get; }
    public List<DamageCategory> TypeOfFailures => _typeOfFailures ?? [];
    public string BarcodeLabel => LocalizationManager.GetString(MessageKeys.Barcode);
    public string ManufacturingDealerLabel => LocalizationManager.GetString(MessageKeys.ManufacturingDealer);
    public string ClaimCustomerTypeLabel => LocalizationManager.GetString(MessageKeys.ClaimCustomerType);
    public string CashAccountLabel => LocalizationManager.GetString(MessageKeys.Cash);
    public string LocalLabel => LocalizationManager.GetString(MessageKeys.Local);
    public string AccountLabel => LocalizationManager.GetString(MessageKeys.Customer);
    public string AddressLabel => LocalizationManager.GetString(MessageKeys.Address);
    public string Address2Label => LocalizationManager.GetString(MessageKeys.Address2);
    public string TypeOfFailureLabel => LocalizationManager.GetString(MessageKeys.TypeOfFailure);
    public string FailureInformationLabel => LocalizationManager.GetString(MessageKeys.FailureInformation);
    public string CasingValueLabel => LocalizationManager.GetString(MessageKeys.CasingValue);
    /// <summary>
    /// Digits and dots only. Reading parses with the invariant culture, so a dot is the decimal
    /// separator, and text with two dots parses to null.
    /// </summary>
    public string ValidCasingValueCharacters => "^[0-9.]*$";
    public int CasingValueMaxLength => 10;
    public int AdjustmentNotesMaxLength => 500;

    /// <summary>The retread's brand is chosen unless the rule set leaves it to the unknown brand.</summary>
    public bool IsRetreadBrandEnabled => !_featureToggleService.FeatureIsEnabled(FeatureToggles.DisableRetreadBrandOnClaimRuleSet);

    /// <summary>A casing's own adjustment (not the retread's) puts a value on the casing.</summary>
    public bool IsCasingValueVisible => SelectedTypeOfAdjustment != null && !IsRetreadBrandVisible;
    /// <summary>
    /// A hidden field is also dropped on save: SaveClaimAsync writes each of brand, pattern and
    /// width only while its field is visible.
    /// </summary>
    public bool IsRetreadPatternVisible => IsRetreadBrandVisible && SelectedRetreadBrand != null;
    public bool IsWidthVisible => IsRetreadPatternVisible && SelectedRetreadPattern != null;

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // The parameter must be a ClaimFormViewModelParameters; any other type makes this cast
        // throw.
        var claimFor = (ClaimFormViewModelParameters)parameter;
        _casing = claimFor.Casing;
        // An id of 0 means the casing is not saved yet, so no stored claim is looked up. A new
        // claim keeps id 0 until SaveClaimAsync gives it one.
        _claim = claimFor.Claim
            ?? (_casing.Id != 0 ? await _masterDataService.GetClaimByCasingIdAsync(_casing.Id) : null)
            ?? new Claim { CasingId = _casing.Id, RetreadShopId = _casing.RetreadShopId, AccountId = _casing.AccountId, AccountLocationId = _casing.AccountLocationId, IsActive = true };
        Barcode = _casing.Barcode;
        TireDetails = claimFor.TireDetails;
        // The dealers load before the claim's dealer is picked from them; an id missing from the
        // list leaves no dealer selected.
        ManufacturingDealers = await _masterDataService.GetDealerDOTsForCurrentUserAsync();
        SelectedManufacturingDealer = ManufacturingDealers.FirstOrDefault(x => x.Id == _claim.ManufacturingDealerDOTId);
        // TypeOfFailures is computed from the field, so its change is raised by hand.
        _typeOfFailures = await _masterDataService.GetDamageCategoriesAsync();
        OnPropertyChanged(nameof(TypeOfFailures));
        // Loading the years here lets the ??= in LoadAsync reuse them.
        _dotYears = await _masterDataService.GetDOTYearsAsync();
        // Brands depend on the casing's tire size, so the brand list comes before LoadAsync
        // selects the claim's brand from it.
        RetreadBrandList = await _masterDataService.GetRetreadBrandsBySizeAsync(_casing.TireSizeId);
        // LoadAsync picks items out of the lists loaded above, so it has to run after them.
        await LoadAsync();
        // An empty property name tells the bindings that every property changed, which refreshes
        // the computed labels and visibility flags in one pass.
        OnPropertyChanged(string.Empty);
        return await base.OnNavigatingTo(parameter);
    }

    partial void OnSelectedClaimCustomerTypeChanged(ClaimCustomerTypeItem? value)
    {
        // A null type clears both flags.
        IsCasingOwnerSelected = value?.CustomerType == ClaimCustomerType.CasingOwner;
        IsOtherSelected = value?.CustomerType == ClaimCustomerType.Other;
        // The casing's owner is fetched without awaiting and fills SelectedAccount when it
        // arrives. This happens only if no account is shown yet and the casing has one.
        if (IsCasingOwnerSelected && SelectedAccount == null && _casing.AccountId != null)
            _ = CasingOwnerAsync();
    }

    /// <summary>
    /// This handler and the one above set each other. The generated setters skip equal values, so
    /// one round ends the exchange.
    /// </summary>
    partial void OnIsCasingOwnerSelectedChanged(bool value)
    {
        if (value)
            SelectedClaimCustomerType = ClaimCustomerTypes.First(x => x.CustomerType == ClaimCustomerType.CasingOwner);
    }

    partial void OnSelectedTypeOfAdjustmentChanged(ClaimAdjustmentType value)
    {
        // Brand fields appear for post-cure inflation, missing tread rubber and Other. Any other
        // chosen type hides them and shows the casing value instead, and no type hides both.
        IsRetreadBrandVisible = value?.Id is (int)ClaimAdjustmentTypes.PostCureInflation or (int)ClaimAdjustmentTypes.MissingTreadRubber or (int)ClaimAdjustmentTypes.Other;
        if (IsCasingValueVisible)
            FocusCasingValue?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Each handler starts its load without awaiting it. A brand change reloads the patterns, and
    /// the pattern it then selects reloads the widths.
    /// </summary>
    partial void OnSelectedTypeOfFailureChanged(DamageCategory? value) => _ = FailureInformationOfAsync(value);

    partial void OnSelectedRetreadBrandChanged(TireBrand value) => _ = RetreadPatternsOfAsync(value);

    partial void OnSelectedRetreadPatternChanged(PCTPatternMapping value) => _ = WidthsOfAsync(value);

    /// <summary>The claim's customer type, from an action sheet.</summary>
    [RelayCommand]
    private async Task SelectClaimCustomerTypeAsync()
    {
        var label = await NavigationService.ShowActionSheetAsync(ClaimCustomerTypeLabel, [.. ClaimCustomerTypes.Select(x => x.Label)]);
        // Only an answer that matches a type's label changes the choice; any other answer leaves
        // it as it was.
        if (ClaimCustomerTypes.FirstOrDefault(x => x.Label == label) is { } type)
            SelectedClaimCustomerType = type;
    }

    [RelayCommand]
    private async Task SelectManufacturingDealerAsync()
    {
        // The current dealer is marked by comparing the list's own items with the selection, which
        // was taken from the same list.
        var picked = await NavigationService.PushModalAsync<BaseSearchViewModel, SearchParameter, BaseSearchListItemViewModel>(new SearchParameter
        {
            PageTitle = ManufacturingDealerLabel,
            Items = ManufacturingDealers.Select(x => new BaseSearchListItemViewModel { DisplayText = x.DisplayName, Item = x, IsSelected = x == SelectedManufacturingDealer }).ToList(),
        });
        // A dismissed search, or a result that is not a dealer, keeps the current dealer.
        if (picked?.Item is DealerDOT dealer)
            SelectedManufacturingDealer = dealer;
    }

    [RelayCommand]
    private void ClearManufacturingDealer() => SelectedManufacturingDealer = null;

    /// <summary>Fills the claim from the form and returns it to the caller.</summary>
    [RelayCommand]
    private async Task SaveClaimAsync()
    {
        // Validation is turned on at the first save attempt, and HasErrorsAsync decides whether
        // the save stops here.
        EnableValidation = true;
        if (await HasErrorsAsync())
            return;

        // The user becomes UpdatedBy on every save, but CreatedBy only when the claim has none
        // yet.
        var username = _userSessionService.CurrentUserContext.User.Username;
        // A new claim takes a device-made id; an existing claim keeps its own.
        _claim.Id = _claim.Id == 0 ? UniqueIdGenerator.GetUniqueId() : _claim.Id;
        _claim.CasingId = _casing.Id;
        _claim.RetreadShopId = _casing.RetreadShopId;
        _claim.ManufacturingDealerDOTId = (int?)SelectedManufacturingDealer?.Id;
        (_claim.AccountId, _claim.AccountLocationId) = IsCasingOwnerSelected ? (SelectedAccount?.Account?.Id, SelectedAccount?.Location?.Id) : (null, null);
        _claim.CustomerAccountName = IsOtherSelected ? AccountName : null;
        _claim.CustomerAddressLine1 = IsOtherSelected ? Address1 : null;
        _claim.CustomerAddressLine2 = IsOtherSelected ? Address2 : null;
        _claim.ClaimAdjustmentTypeId = SelectedTypeOfAdjustment?.Id;
        _claim.ClaimAdjustmentType = SelectedTypeOfAdjustment?.Name;
        _claim.PCTBrandId = IsRetreadBrandVisible ? SelectedRetreadBrand?.Id : null;
        _claim.PCTPatternId = IsRetreadPatternVisible ? SelectedRetreadPattern?.Id : null;
        _claim.PCTWidthId = IsWidthVisible ? SelectedWidth?.Id : null;
        _claim.FailureDamageCategoryId = SelectedTypeOfFailure?.Id;
        _claim.FailureDamageId = SelectedFailureInformation?.Id;
        // Readings that do not parse, including empty ones, are stored as null.
        _claim.TreadRemainingReading1 = Reading(RtdReading1);
        _claim.TreadRemainingReading2 = Reading(RtdReading2);
        _claim.TreadRemainingReading3 = Reading(RtdReading3);
        _claim.TreadRemainingReading4 = Reading(RtdReading4);
        (_claim.LastRetreadedWeekNumber, _claim.LastRetreadedDOTYearId) = await LastRetreadAsync();
        // The casing price is written only while its field is visible, as required by the
        // validator.
        _claim.CasingPrice = IsCasingValueVisible ? Reading(CasingValue) : null;
        _claim.Notes = AdjustmentNotes;
        // The claim date and creation time are set on the first save and kept on every later save.
        _claim.ClaimDate ??= DateTime.UtcNow;
        _claim.CreatedAt = _claim.CreatedAt == default ? DateTime.UtcNow : _claim.CreatedAt;
        _claim.CreatedBy = string.IsNullOrEmpty(_claim.CreatedBy) ? username : _claim.CreatedBy;
        _claim.UpdatedBy = username;
        // The filled claim is the modal's result; storing it is left to the caller.
        await NavigationService.PopModalAsync(_claim);
    }

    protected override void SetupSynchronousValidators(AbstractValidator<ClaimFormViewModel> validator)
    {
        validator.RuleFor(x => x.SelectedManufacturingDealer).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.ManufacturingDealerRequired));
        // ApplyConditionTo.CurrentValidator limits the Other condition to NotEmpty, the one
        // validator before it.
        validator.RuleFor(x => x.AccountName).NotEmpty().When(x => x.IsOtherSelected, ApplyConditionTo.CurrentValidator).WithMessage(LocalizationManager.GetString(MessageKeys.errCustomerNameRequired));
        validator.RuleFor(x => x.SelectedTypeOfAdjustment).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.TypeOfAdjustmentIsRequired));
        validator.RuleFor(x => x.SelectedTypeOfFailure).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.TypeOfFailureIsRequired));
        validator.RuleFor(x => x.SelectedFailureInformation).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.FailureInformationIsRequired));
        validator.RuleFor(x => x.RtdReading1).NotEmpty().WithMessage(LocalizationManager.GetString(MessageKeys.RtdReading1IsRequired));
        validator.RuleFor(x => x.RtdReading2).NotEmpty().WithMessage(LocalizationManager.GetString(MessageKeys.RtdReading2IsRequired));
        validator.RuleFor(x => x.RtdReading3).NotEmpty().WithMessage(LocalizationManager.GetString(MessageKeys.RtdReading3IsRequired));
        validator.RuleFor(x => x.RtdReading4).NotEmpty().WithMessage(LocalizationManager.GetString(MessageKeys.RtdReading4IsRequired));
        // Accepts empty text or four characters "WWYY": "0724" passes when the week 07 lies in
        // 1–53 and "24" is a DisplayDOTYear among the loaded years. "5420" fails on the week and
        // "123" fails on length.
        validator.RuleFor(x => x.LastRetread)
            .Must(x => string.IsNullOrEmpty(x) || (x.Length == 4 && int.TryParse(x[..2], out var week) && week is >= 1 and <= 53 && _dotYears?.Any(y => y.DisplayDOTYear == x[2..]) == true))
            .WithMessage(LocalizationManager.GetString(MessageKeys.InvalidWeekAndYear));
        // Required only while the casing value is visible, that is, for a non-retread adjustment
        // type.
        validator.RuleFor(x => x.CasingValue).NotEmpty().When(x => x.IsCasingValueVisible, ApplyConditionTo.CurrentValidator).WithMessage(LocalizationManager.GetString(MessageKeys.CasingValueRequired));
        // The same 500 as AdjustmentNotesMaxLength, which the entry can use as its limit.
        validator.RuleFor(x => x.AdjustmentNotes).MaximumLength(AdjustmentNotesMaxLength);
    }

    /// <summary>
    /// Invariant parse allowing sign, dots and thousands commas: "12.5" gives 12.5 and "1,000"
    /// gives 1000; null, empty text or "1.2.3" gives null.
    /// </summary>
    private static decimal? Reading(string? text) => decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : null;

    /// <summary>"WWYY" as a week and a DOT year.</summary>
    private async Task<(int?, long?)> LastRetreadAsync()
    {
        // An empty last retread clears both week and year on the claim.
        if (string.IsNullOrEmpty(LastRetread))
            return (null, null);

        _dotYears ??= await _masterDataService.GetDOTYearsAsync();
        // For "0724" this gives week 7 and the id of the year shown as "24". First finds a year
        // because the LastRetread rule has already checked that one matches.
        return (int.Parse(LastRetread[..2]), _dotYears.First(x => x.DisplayDOTYear == LastRetread[2..]).Id);
    }

    /// <summary>
    /// Builds the owner from the casing's own account and location ids, not from the claim.
    /// </summary>
    private async Task CasingOwnerAsync()
        => SelectedAccount = new AccountSearchListItemViewModel(
            new AccountLocationSearchItem { Account = await _accountService.GetAccountByIdAsync(_casing.AccountId), Location = await _accountService.GetLocationByIdAsync(_casing.AccountLocationId) },
            CashAccountLabel,
            LocalLabel);

    /// <summary>The failures of the type, by code; the one chosen stays when the type holds it.</summary>
    private async Task FailureInformationOfAsync(DamageCategory? type)
    {
        // No type gives an empty list, and the category id is passed narrowed to a byte.
        var list = type == null ? [] : (await _masterDataService.GetTireFailureInformationByCategoryAsync((byte)type.Id)).OrderBy(x => x.Code, StringComparer.OrdinalIgnoreCase).ToList();
        FailureInformation = list;
        // The previous detail stays when the new list holds its id; otherwise the detail becomes
        // null, which the validator then reports.
        SelectedFailureInformation = list.FirstOrDefault(x => x.Id == SelectedFailureInformation?.Id);
    }

    /// <summary>The brand's patterns; the one chosen stays when the brand holds it (read first: a new list clears the picker's choice).</summary>
    private async Task RetreadPatternsOfAsync(TireBrand? brand)
    {
        var list = brand == null ? [] : await _masterDataService.GetPCTPatternsByBrandIdAsync(brand.Id);
        // The "not in list" placeholder (id -1) is never in a fetched list, so it is kept by its
        // id rather than dropped.
        var selected = SelectedRetreadPattern;
        RetreadPatternList = list;
        SelectedRetreadPattern = list.FirstOrDefault(x => x.Id == selected?.Id) ?? (selected?.Id == -1L ? selected : null!);
    }

    /// <summary>The pattern's widths, kept as <see cref="RetreadPatternsOfAsync"/> keeps patterns; without a pattern (also while the brand's list changes) the width is hidden and stays.</summary>
    private async Task WidthsOfAsync(PCTPatternMapping? pattern)
    {
        // Returning here keeps the current width and its list when the pattern is cleared.
        if (pattern == null)
            return;

        // The -1 "not in list" pattern has no widths to fetch.
        var list = pattern.Id == -1L ? [] : await _masterDataService.GetPCTWidthsByPatternIdAsync(pattern.Id);
        var selected = SelectedWidth;
        WidthList = list;
        // As with patterns, a fetched width matching the old id stays, the -1 placeholder stays,
        // and anything else is cleared.
        SelectedWidth = list.FirstOrDefault(x => x.Id == selected?.Id) ?? (selected?.Id == -1L ? selected : null!);
    }
    /// <summary>
    /// Set by the customer type handler and by LoadAsync; SaveClaimAsync uses them to choose
    /// between the account and the typed name and address.
    /// </summary>
    [ObservableProperty]
    private bool isCasingOwnerSelected;

    [ObservableProperty]
    private bool isOtherSelected;

    /// <summary>
    /// NotNull makes nullable analysis treat reads as non-null although the field starts null, so
    /// it must be set before use.
    /// </summary>
    [ObservableProperty]
    [NotNull]
    private AccountSearchListItemViewModel? selectedAccount;

    /// <summary>
    /// The name and the two address lines are saved for Other. City, state and postal code are only
    /// filled from the claim in LoadAsync.
    /// </summary>
    [ObservableProperty]
    [NotNull]
    private string? accountName;

    [ObservableProperty]
    [NotNull]
    private string? address1;

    [ObservableProperty]
    [NotNull]
    private string? address2;

    [ObservableProperty]
    [NotNull]
    private string? city;

    [ObservableProperty]
    [NotNull]
    private string? state;

    [ObservableProperty]
    [NotNull]
    private string? postalCode;

    [ObservableProperty]
    [NotNull]
    private string? typeOfAdjustmentLabel;

    /// <summary>
    /// Changing the adjustment type raises change events for IsCasingValueVisible and
    /// IsRetreadPatternVisible, so the screen rechecks those fields.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsCasingValueVisible))]
    [NotifyPropertyChangedFor(nameof(IsRetreadPatternVisible))]
    private ClaimAdjustmentType selectedTypeOfAdjustment;

    /// <summary>
    /// Filled with the same list as _typeOfAdjustments in LoadAsync, which then selects the claim's
    /// type from it.
    /// </summary>
    [ObservableProperty]
    [NotNull]
    private List<ClaimAdjustmentType>? typeOfAdjustments;

    [ObservableProperty]
    [NotNull]
    private string? retreadBrandLabel;

    /// <summary>
    /// Brand drives pattern visibility only; width follows through the pattern.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsRetreadPatternVisible))]
    private TireBrand selectedRetreadBrand;

    /// <summary>
    /// Brand visibility feeds both pattern and width visibility. A new visibility property that
    /// depends on it needs its own NotifyPropertyChangedFor here, or the screen will not refresh
    /// it.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsRetreadPatternVisible))]
    [NotifyPropertyChangedFor(nameof(IsWidthVisible))]
    private bool isRetreadBrandVisible;

    [ObservableProperty]
    [NotNull]
    private string? retreadPatternLabel;

    /// <summary>
    /// Picking a pattern makes the screen recheck width visibility.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsWidthVisible))]
    private PCTPatternMapping selectedRetreadPattern;

    [ObservableProperty]
    [NotNull]
    private string? widthLabel;

    /// <summary>
    /// Width is the end of the chain and notifies nothing else.
    /// </summary>
    [ObservableProperty]
    private PCTWidth selectedWidth;

    [ObservableProperty]
    [NotNull]
    private string? rtdReading1Label;

    /// <summary>
    /// Raw digit text, turned into decimals by Reading on save; LoadAsync writes the stored value
    /// back as whole-number text.
    /// </summary>
    [ObservableProperty]
    [NotNull]
    private string? rtdReading1;

    [ObservableProperty]
    [NotNull]
    private string? rtdReading2Label;

    [ObservableProperty]
    [NotNull]
    private string? rtdReading2;

    [ObservableProperty]
    [NotNull]
    private string? rtdReading3Label;

    [ObservableProperty]
    [NotNull]
    private string? rtdReading3;

    [ObservableProperty]
    [NotNull]
    private string? rtdReading4Label;

    [ObservableProperty]
    [NotNull]
    private string? rtdReading4;

    [ObservableProperty]
    [NotNull]
    private string? validMinRtdCharacters;

    [ObservableProperty]
    [NotNull]
    private string? lastRetreadLabel;

    /// <summary>
    /// Four digits, a two-digit week followed by a year's display text, as LoadAsync builds it and
    /// LastRetreadAsync splits it.
    /// </summary>
    [ObservableProperty]
    [NotNull]
    private string? lastRetread;

    [ObservableProperty]
    [NotNull]
    private string? validLastRetreadCharacters;

    [ObservableProperty]
    [NotNull]
    private string? adjustmentNotesLabel;
}
