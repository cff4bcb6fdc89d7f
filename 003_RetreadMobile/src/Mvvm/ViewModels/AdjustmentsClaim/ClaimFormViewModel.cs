using CommunityToolkit.Mvvm.ComponentModel;
using FluentValidation;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.ViewModels.Search;
using Retread.Mobile.Mvvm.Validation;
using System.Diagnostics.CodeAnalysis;
using Retread.Mobile.Mvvm.Models;

namespace Retread.Mobile.Mvvm.ViewModels.AdjustmentsClaim;

public partial class ClaimFormViewModel : BaseValidatableViewModel<ClaimFormViewModel>
{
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
