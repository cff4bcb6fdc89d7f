/*
 * Edits the raw-material review's filter, sort, variance threshold and zero-inventory choice in a
 * modal. OnNavigatingTo copies the review's present options in. The filter and sort are picked
 * from radio lists of message keys. Each threshold is held as text and only counts while its own
 * filter is chosen. UpdateOptions validates first, then pops the modal with a new
 * ReviewFilterSortOptions, parsing the active threshold and sending 0 for the other.
 */
using System.Globalization;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.InventoryAudit.RawMaterials;

/// <summary>
/// Chooses how the review lists its items; a variance filter needs its threshold. The options
/// are returned to the review.
/// </summary>
public partial class ReviewFilterSortOptionsViewModel(
    INavigationService navigationService,
    ILocalizationManager localizationManager) : BaseValidatableViewModel<ReviewFilterSortOptionsViewModel>(navigationService, localizationManager)
{
    /// <summary>
    /// Holds a message key, not display text. A change re-evaluates which threshold entry applies.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SelectedFilterOptionText), nameof(IsQuantityFilter), nameof(IsWeightFilter))]
    private string _filterOption = ReviewFilterSortOptions.Default.FilterOption;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(SelectedSortOptionText))]
    private string _sortOption = ReviewFilterSortOptions.Default.SortOption;

    /// <summary>
    /// Kept as text so the entry can be empty; it is required only while the quantity filter is
    /// chosen.
    /// </summary>
    [ObservableProperty]
    private string? _quantityThreshold;

    [ObservableProperty]
    private string? _weightThreshold;

    [ObservableProperty]
    private bool _hideZeroInventoryEntries;

    public string SelectedFilterOptionText => LocalizationManager.GetString(FilterOption);
    public string SelectedSortOptionText => LocalizationManager.GetString(SortOption);
    public bool IsQuantityFilter => FilterOption == MessageKeys.QtyVariance;
    public bool IsWeightFilter => FilterOption == MessageKeys.WeightVariance;

    /// <summary>
    /// Matches up to five integer digits, optionally followed by a point and up to two decimals.
    /// For example "12345.67" and "3." match, while "123456" does not. The empty string also
    /// matches. The percent pattern allows up to three integer digits.
    /// </summary>
    public string ValidQuantityCharacters => @"^[0-9]{0,5}([.][0-9]{0,2})?$";
    public string ValidPercentCharacters => @"^[0-9]{0,3}([.][0-9]{0,2})?$";

    public string FilterByLabel => LocalizationManager.GetString(MessageKeys.FilterBy);
    public string QuantityThresholdLabel => LocalizationManager.GetString(MessageKeys.QuantityThreshold);
    public string WeightThresholdLabel => LocalizationManager.GetString(MessageKeys.WeightThreshold);
    public string SortByLabel => LocalizationManager.GetString(MessageKeys.SortBy);
    public string HideEntriesLabel => LocalizationManager.GetString(MessageKeys.HideZeroInventory);

    /// <summary>The parameter is the review's present options.</summary>
    public override Task<bool> OnNavigatingTo(object parameter)
    {
        var options = (ReviewFilterSortOptions)parameter;
        FilterOption = options.FilterOption;
        SortOption = options.SortOption;
        // The invariant culture writes a point as the separator, matching Parse and the patterns.
        // For example 2.5 becomes "2.5". The threshold of a filter that is not chosen starts as
        // null.
        QuantityThreshold = IsQuantityFilter ? $"{options.QuantityThreshold.ToString(CultureInfo.InvariantCulture)}" : null;
        WeightThreshold = IsWeightFilter ? $"{options.WeightThreshold.ToString(CultureInfo.InvariantCulture)}" : null;
        HideZeroInventoryEntries = options.HideZeroInventoryEntries;
        PageTitle = LocalizationManager.GetString(MessageKeys.FilterAndSort);
        return base.OnNavigatingTo(parameter);
    }

    [RelayCommand]
    private async Task SearchForFilterOption()
    {
        var choice = await NavigationService.ShowRadioSelectWithTitleAsync(
            FilterByLabel, LocalizationManager.GetString(MessageKeys.SelectFilter), FilterOption, ReviewFilterSortOptions.FilterOptions);
        // Only a listed key is taken. Any other result, such as a cancelled choice, keeps the
        // present filter.
        if (ReviewFilterSortOptions.FilterOptions.Contains(choice))
        {
            FilterOption = choice;
        }
    }

    [RelayCommand]
    private async Task SearchForSortOption()
    {
        var choice = await NavigationService.ShowRadioSelectWithTitleAsync(
            SortByLabel, LocalizationManager.GetString(MessageKeys.ChooseSortMethod), SortOption, ReviewFilterSortOptions.SortOptions);
        // As with the filter, anything outside SortOptions keeps the present sort.
        if (ReviewFilterSortOptions.SortOptions.Contains(choice))
        {
            SortOption = choice;
        }
    }

    [RelayCommand]
    private async Task UpdateOptions()
    {
        // Validation is enabled only when the user first tries to apply.
        EnableValidation = true;
        if (await HasErrorsAsync())
        {
            return;
        }

        // The arguments are filter, quantity threshold, weight threshold, sort and hide flag. The
        // threshold of the filter not chosen is always 0.
        await NavigationService.PopModalAsync(new ReviewFilterSortOptions(
            FilterOption, IsQuantityFilter ? Parse(QuantityThreshold) : 0, IsWeightFilter ? Parse(WeightThreshold) : 0, SortOption, HideZeroInventoryEntries));
    }

    protected override void SetupSynchronousValidators(AbstractValidator<ReviewFilterSortOptionsViewModel> validator)
    {
        // Null or empty fails only while the matching filter is chosen. Otherwise the rule is
        // skipped.
        validator.RuleFor(x => x.QuantityThreshold).NotEmpty().When(x => x.IsQuantityFilter).WithMessage(LocalizationManager.GetString(MessageKeys.RequiredField));
        validator.RuleFor(x => x.WeightThreshold).NotEmpty().When(x => x.IsWeightFilter).WithMessage(LocalizationManager.GetString(MessageKeys.RequiredField));
    }

    /// <summary>
    /// Invariant number style accepts a sign, a point and comma group separators, so "1,000.5"
    /// gives 1000.5. Null or text that cannot be parsed gives 0.
    /// </summary>
    private static decimal Parse(string? value) => decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out var number) ? number : 0;
}
