/*
 * Edits one casing of a pending NRT review and saves it, creating the review on the server first
 * when it has no id yet. OnNavigatingTo takes the header and detail from the parameter, loads the
 * DOT years, and turns the casing's stored ids into picked master-data objects. Every pick goes
 * through PickAsync's modal search. Size, brand and series form a chain in which each choice
 * depends on the one before. SaveAsync validates, writes the fields back into the same casing and
 * detail objects it was given, and closes with the header id; going back closes with 0.
 */
using System.Globalization;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.AdjustmentsClaim;
using Retread.Mobile.Mvvm.ViewModels.Search;

namespace Retread.Mobile.Mvvm.ViewModels.PendingNRT;

/// <summary>
/// One casing of a pending NRT review (modal): its tire details and the disposition; an Adjustment
/// disposition raises the casing's claim. Save stores the review first when it is new, then the
/// casing as scanned, and returns the review's id.
/// </summary>
public partial class PendingNRTCasingDetailsViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager,
    IMasterDataService masterDataService,
    IPendingNRTService pendingNRTService) : BaseValidatableViewModel<PendingNRTCasingDetailsViewModel>(navigationService, localizationManager)
{
    private PendingNRTHeader _header = null!;
    private PendingNRTDetail _detail = null!;
    /// <summary>
    /// Loaded on navigation and used both to display the DOT age and by ParseDot, which matches
    /// nothing until the years are loaded.
    /// </summary>
    private List<DOTYear> _dotYears = [];

    [ObservableProperty] private string _dotAgeLabel = string.Empty;
    [ObservableProperty] private string _tireSizeLabel = string.Empty;
    [ObservableProperty] private string _tireBrandLabel = string.Empty;
    [ObservableProperty] private string _tireSeriesLabel = string.Empty;
    [ObservableProperty] private string _validDotAgeCharacters = RegexFilters.NUMERIC_CHARACTERS_ONLY;
    [ObservableProperty] private string? _barcode;
    [ObservableProperty] private string? _dotAge;
    [ObservableProperty] private TireSize? _selectedTireSize;
    [ObservableProperty] private TireBrand? _selectedTireBrand;
    [ObservableProperty] private TireSeries? _selectedTireSeries;
    [ObservableProperty] private int? _timesRetreaded;
    [ObservableProperty] private string? _minRtd;
    [ObservableProperty] private string? _vehicleNumber;
    [ObservableProperty] private string? _tireTag;
    [ObservableProperty] private RetreaderCasingGrade? _selectedCasingGrade;
    [ObservableProperty] private Disposition? _selectedDisposition;

    public string BarcodeLabel => LocalizationManager.GetString(MessageKeys.Barcode);
    public string TimesRetreadedLabel => LocalizationManager.GetString(MessageKeys.TimesRetreaded);
    public string MinRtdLabel => LocalizationManager.GetString(MessageKeys.MinRTD);
    public string ValidMinRtdCharacters => RegexFilters.NUMERIC_CHARACTERS_ONLY;
    public string VehicleNumberLabel => LocalizationManager.GetString(MessageKeys.VehicleNumber);
    public string TireTagLabel => LocalizationManager.GetString(MessageKeys.TireTag);
    public string CasingGradeLabel => LocalizationManager.GetString(MessageKeys.Grade);
    public string DispositionLabel => LocalizationManager.GetString(MessageKeys.Disposition);

    public override async Task<bool> OnNavigatingTo(object parameter)
    {
        // A direct cast, so a parameter of any other type throws.
        var navigationParameter = (PendingNRTDetailNavigationParameter)parameter;
        _header = navigationParameter.Header;
        _detail = navigationParameter.Detail;
        var casing = _detail.Casing;
        PageTitle = LocalizationManager.GetString(MessageKeys.CasingDetails);
        DotAgeLabel = LocalizationManager.GetString(MessageKeys.DOTAge);
        TireSizeLabel = LocalizationManager.GetString(MessageKeys.TireSize);
        TireBrandLabel = LocalizationManager.GetString(MessageKeys.Brand);
        TireSeriesLabel = LocalizationManager.GetString(MessageKeys.Series);
        _dotYears = await masterDataService.GetDOTYearsAsync();
        Barcode = casing.Barcode;
        // Shown as the two-digit week followed by the year's display text. When no loaded DOT year
        // has that id, only the week digits remain.
        DotAge = casing.DotWeek is not null && casing.DotYearId is not null
            ? $"{casing.DotWeek:00}{_dotYears.FirstOrDefault(x => x.Id == casing.DotYearId)?.DisplayDOTYear}"
            : null;
        // A TireSizeId of 0 means no size, while brand and series use nullable ids.
        SelectedTireSize = casing.TireSizeId != 0 ? await masterDataService.GetTireSizeByIdAsync(casing.TireSizeId) : null;
        SelectedTireBrand = casing.TireBrandId is not null ? await masterDataService.GetTireBrandByIdAsync(casing.TireBrandId) : null;
        SelectedTireSeries = casing.TirePatternId is not null ? await masterDataService.GetTireSeriesByIdAsync(casing.TirePatternId) : null;
        TimesRetreaded = casing.Life;
        // G29 with the invariant culture writes the decimal without trailing zeros, so 12.50 shows
        // as 12.5. SaveAsync parses it back with the same culture.
        MinRtd = casing.MinimumRetreadDepth?.ToString("G29", CultureInfo.InvariantCulture);
        VehicleNumber = casing.VehicleNumber;
        TireTag = casing.TireTag;
        SelectedCasingGrade = string.IsNullOrEmpty(casing.Grade) ? null : await masterDataService.GetCasingGradeByNameAsync(casing.Grade);
        // Matched by id against the full disposition list. No match leaves it null, which
        // validation rejects on save.
        SelectedDisposition = (await masterDataService.GetDispositionsAsync()).FirstOrDefault(x => x.Id == _detail.DispositionId);
        return await base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private void ClearDotAge() => DotAge = null;

    [RelayCommand]
    private async Task SelectTireSizeAsync()
        => SelectedTireSize = await PickAsync(MessageKeys.TireSize, await masterDataService.GetTireSizesAsync(_header.RetreadShopId), x => x.Name, SelectedTireSize);

    [RelayCommand]
    private void ClearTireSize() => SelectedTireSize = null;

    [RelayCommand]
    private async Task SelectTireBrandAsync()
    {
        // Brand choices come from the size, so nothing opens until a size is picked; series
        // likewise needs both size and brand.
        if (SelectedTireSize is not null)
            SelectedTireBrand = await PickAsync(MessageKeys.Brand, await masterDataService.GetTireBrandsBySizeAsync(SelectedTireSize.Id), x => x.Name, SelectedTireBrand);
    }

    [RelayCommand]
    private void ClearTireBrand() => SelectedTireBrand = null;

    [RelayCommand]
    private async Task SelectTireSeriesAsync()
    {
        if (SelectedTireSize is not null && SelectedTireBrand is not null)
            SelectedTireSeries = await PickAsync(MessageKeys.Series, await masterDataService.GetTireSeriesBySizeAndBrandAsync(SelectedTireSize.Id, SelectedTireBrand.Id), x => x.Name, SelectedTireSeries);
    }

    [RelayCommand]
    private void ClearTireSeries() => SelectedTireSeries = null;

    /// <summary>A new size drops the brand and series, a new brand the series.</summary>
    partial void OnSelectedTireSizeChanged(TireSize? oldValue, TireSize? newValue)
    {
        // The null check keeps the first assignment during loading from clearing the brand
        // OnNavigatingTo sets next. Re-picking a size with the same Id keeps the brand too.
        // Clearing the brand here fires the brand handler, which in turn clears the series.
        if (oldValue is not null && oldValue.Id != newValue?.Id)
            SelectedTireBrand = null;
    }

    partial void OnSelectedTireBrandChanged(TireBrand? oldValue, TireBrand? newValue)
    {
        if (oldValue is not null && oldValue.Id != newValue?.Id)
            SelectedTireSeries = null;
    }

    [RelayCommand]
    private async Task SelectTimesRetreadedAsync()
    {
        // Offers 0 to 9 as text. A cancelled pick returns the current text, and when that is null
        // the parse fails, so the value stays unchanged either way.
        var picked = await PickAsync(MessageKeys.TimesRetreaded, Enumerable.Range(0, 10).Select(x => x.ToString(CultureInfo.InvariantCulture)), x => x, TimesRetreaded?.ToString(CultureInfo.InvariantCulture));
        TimesRetreaded = int.TryParse(picked, out var times) ? times : TimesRetreaded;
    }

    [RelayCommand]
    private void ClearTimesRetreaded() => TimesRetreaded = null;

    [RelayCommand]
    private async Task SelectCasingGradeAsync()
        => SelectedCasingGrade = await PickAsync(MessageKeys.Grade, await masterDataService.GetCasingGradesAsync(), x => $"{x.Grade} - {x.Description}", SelectedCasingGrade);

    [RelayCommand]
    private void ClearCasingGrade() => SelectedCasingGrade = null;

    /// <summary>Choosing the Adjustment disposition raises (or edits) the casing's claim.</summary>
    [RelayCommand]
    private async Task SelectDispositionAsync()
    {
        SelectedDisposition = await PickAsync(MessageKeys.Disposition, await masterDataService.GetDispositionsAsync(), x => x.Name, SelectedDisposition);
        // Checked after every pick, so picking Adjustment again reopens the claim form with the
        // existing claim.
        if (SelectedDisposition?.Id == (int)DispositionIds.Adjustment)
            await GoToClaimAsync();
    }

    [RelayCommand]
    private async Task GoToClaimAsync()
    {
        var claim = await NavigationService.PushModalAsync<ClaimFormViewModel, ClaimFormViewModelParameters, Claim>(new ClaimFormViewModelParameters
        {
            Casing = _detail.Casing,
            Claim = _detail.Claim,
            TireDetails = string.Join(" ", new[] { SelectedTireSize?.Name, SelectedTireBrand?.Name, SelectedTireSeries?.Name }.Where(x => !string.IsNullOrEmpty(x))),
        });
        // A cancelled claim form returns null, and the earlier claim is kept.
        _detail.Claim = claim ?? _detail.Claim;
    }

    [RelayCommand]
    private async Task SaveAsync()
    {
        EnableValidation = true;
        if (await HasErrorsAsync())
            return;

        // Header id 0 means the review is not stored yet. The new id is written into the header
        // object that was passed in, so later saves through it reuse the review instead of
        // creating another.
        if (_header.Id == 0)
        {
            var created = await pendingNRTService.CreateNewPendingNRTHeaderAsync(new PendingNRTHeaderCreateRequest
            {
                RetreadShopId = _header.RetreadShopId,
                AccountId = _header.AccountId,
                AccountLocationId = _header.AccountLocationId,
            });
            // Stops before any casing field is changed.
            if (created is null)
            {
                await ShowSaveErrorAsync();
                return;
            }

            _header.Id = created.Id;
        }

        // An empty DotAge clears both week and year, because ParseDot returns nulls; validation
        // has already rejected non-empty text that does not parse.
        var casing = _detail.Casing;
        (casing.DotWeek, casing.DotYearId) = ParseDot(DotAge);
        // The null-forgiving operators here and on the disposition rely on validation having
        // required both.
        casing.TireSizeId = SelectedTireSize!.Id;
        casing.TireBrandId = SelectedTireBrand?.Id;
        casing.TirePatternId = SelectedTireSeries?.Id;
        casing.Life = TimesRetreaded;
        // An empty or unparsable MinRtd is stored as null.
        casing.MinimumRetreadDepth = decimal.TryParse(MinRtd, NumberStyles.Number, CultureInfo.InvariantCulture, out var rtd) ? rtd : null;
        casing.VehicleNumber = VehicleNumber;
        casing.TireTag = TireTag;
        casing.Grade = SelectedCasingGrade?.Grade;
        _detail.HeaderId = _header.Id;
        _detail.IsScanned = true;
        _detail.DispositionId = (int)SelectedDisposition!.Id;
        // The casing and detail fields are already written when this fails. The modal stays open,
        // so the user can save again.
        if (!await pendingNRTService.SavePendingNRTDetailAsync(_detail))
        {
            await ShowSaveErrorAsync();
            return;
        }

        // Returns the header id, which is new when this save created the review.
        await NavigationService.PopModalAsync(_header.Id);
    }

    /// <summary>Leaving without saving returns 0: the review keeps its id.</summary>
    protected override Task GoBackAsync() => NavigationService.PopModalAsync(0L);

    private Task ShowSaveErrorAsync()
        => NavigationService.ShowDialogAsync(LocalizationManager.GetString(MessageKeys.UnexpectedErrorMessage), LocalizationManager.GetString(MessageKeys.Error));

    protected override void SetupSynchronousValidators(AbstractValidator<PendingNRTCasingDetailsViewModel> validator)
    {
        // Only size and disposition are required; DotAge may be empty but must parse when given.
        validator.RuleFor(x => x.SelectedTireSize).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.errTireSizeRequired));
        validator.RuleFor(x => x.SelectedDisposition).NotNull().WithMessage(LocalizationManager.GetString(MessageKeys.DispositionRequired));
        validator.RuleFor(x => x.DotAge)
            .Must(x => string.IsNullOrEmpty(x) || ParseDot(x).Year != null).WithMessage(LocalizationManager.GetString(MessageKeys.InvalidWeekAndYear));
    }

    /// <summary>"WWYY": a week (1 to 53) and a DOT year the device knows; nulls when it is no such value.</summary>
    private (int? Week, long? Year) ParseDot(string? dot)
    {
        // For example, 0521 gives week 5 and then looks for a year displayed as 21. 5421 fails
        // because 54 is over 53, and 521 fails on length.
        if (dot is not { Length: 4 } || !int.TryParse(dot[..2], out var week) || week is < 1 or > 53)
            return (null, null);

        // The year is matched on its display text, and the value returned is its Id.
        return _dotYears.FirstOrDefault(x => x.DisplayDOTYear == dot[2..]) is { } year ? (week, year.Id) : (null, null);
    }

    private async Task<T> PickAsync<T>(string titleKey, IEnumerable<T> items, Func<T, string> text, T current) where T : class
    {
        // Each item is shown through the text function and marked selected when it equals the
        // current value. A cancelled search, or a picked item of another type, returns current, so
        // cancelling never clears a field.
        var picked = await NavigationService.PushModalAsync<BaseSearchViewModel, SearchParameter, BaseSearchListItemViewModel>(new SearchParameter
        {
            PageTitle = LocalizationManager.GetString(titleKey),
            Items = items.Select(x => new BaseSearchListItemViewModel { DisplayText = text(x), Item = x, IsSelected = Equals(x, current) }).ToList(),
        });
        return picked?.Item as T ?? current;
    }
}
