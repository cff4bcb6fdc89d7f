using CommunityToolkit.Mvvm.ComponentModel;

namespace Retread.Mobile.Mvvm.ViewModels.Search;

/// <summary>
/// One row of a search list: its texts, whether it is the current choice or a favourite, and the
/// object it stands for (Item), which the caller gets back. The divider marks the end of the
/// favourites at the top of the list.
/// </summary>
public partial class BaseSearchListItemViewModel : BaseListItemViewModel
{
    [ObservableProperty]
    private string? _displayText;

    [ObservableProperty]
    private string? _secondaryDisplayText;

    [ObservableProperty]
    private bool _isSelected;

    [ObservableProperty]
    private bool _isFavorite;

    [ObservableProperty]
    private bool _isDividerEnabled;

    /// <summary>The city and dealer number of an external dealer's row.</summary>
    public string? City { get; set; }

    public string? DealerNumber { get; set; }

    public object? Item { get; set; }
}
