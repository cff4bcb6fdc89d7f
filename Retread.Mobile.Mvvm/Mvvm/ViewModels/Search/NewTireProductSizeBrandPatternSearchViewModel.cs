using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Search;

/// <summary>
/// The picker of a new tire product's size, brand or series (NewTireProductSearchParameter): a
/// listed one, or the name typed when no listed one has it, up to the longest name allowed.
/// </summary>
public partial class NewTireProductSizeBrandPatternSearchViewModel : BaseSearchViewModel
{
    private Func<string, object> _newItem = x => x;

    [ObservableProperty]
    private int _maxSearchLength = int.MaxValue;

    [ObservableProperty]
    private string? _errorLabelText;

    [ObservableProperty]
    private string? _freeInputSearchText;

    [ObservableProperty]
    private bool _isFreeInputSearchTextVisible;

    public NewTireProductSizeBrandPatternSearchViewModel(INavigationService navigationService, ILocalizationManager localizationManager)
        : base(navigationService, localizationManager)
    {
    }

    public override Task<bool> OnNavigatingTo(object parameter)
    {
        if (parameter is NewTireProductSearchParameter search)
        {
            MaxSearchLength = (int)search.MaxLength;
            _newItem = search.NewItem;
        }

        return base.OnNavigatingTo(parameter);
    }

    /// <summary>A typed name that no listed item has is offered as a new one.</summary>
    protected override void FilterItems()
    {
        base.FilterItems();
        var text = SearchText?.Trim() ?? string.Empty;
        FreeInputSearchText = text;
        IsFreeInputSearchTextVisible = text.Length > 0 && text.Length <= MaxSearchLength
            && !FilteredItems.Any(x => string.Equals(x.DisplayText, text, StringComparison.CurrentCultureIgnoreCase));
        ErrorLabelText = text.Length >= MaxSearchLength
            ? LocalizationManager.GetString(MaxSearchLength == (int)CharLimitThreshold.TireSize ? MessageKeys.Max20Characters : MessageKeys.Max50Characters)
            : null;
    }

    [RelayCommand]
    private Task FreeInputSearchTextSelectedAsync()
        => NavigationService.PopModalAsync(new BaseSearchListItemViewModel { DisplayText = FreeInputSearchText, Item = _newItem(FreeInputSearchText!) });
}
