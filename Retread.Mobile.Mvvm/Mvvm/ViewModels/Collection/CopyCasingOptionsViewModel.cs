/*
 * Edits the copy-option flags for casing copies as a modal page. The caller passes its current
 * options as the navigation parameter, and OnNavigatingTo clones them flag by flag into the bound
 * property. The page toggles that clone, and the save command closes the modal with it as the
 * result.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Collection;

/// <summary>Which values the copies of a casing take over; the options come in and go back on save.</summary>
public partial class CopyCasingOptionsViewModel : BaseViewModel
{
    /// <summary>
    /// Starts as a fresh instance, so the page has something to bind to when the parameter is not a
    /// CopyCasingOptions.
    /// </summary>
    [ObservableProperty]
    private CopyCasingOptions _copyCasingOptions = new();

    public CopyCasingOptionsViewModel(INavigationService navigationService, ILocalizationManager localizationManager)
        : base(navigationService, localizationManager)
    {
        PageTitle = localizationManager.GetString(MessageKeys.CopyOptions);
    }

    public string BrandLabel => LocalizationManager.GetString(MessageKeys.Brand);
    public string SeriesLabel => LocalizationManager.GetString(MessageKeys.Series);
    public string RequestedTreadLabel => LocalizationManager.GetString(MessageKeys.RequestedPattern);
    public string TimesRetreadedLabel => LocalizationManager.GetString(MessageKeys.TimesRetreaded);
    public string VehicleNumberLabel => LocalizationManager.GetString(MessageKeys.VehicleNumber);
    public string GradeLabel => LocalizationManager.GetString(MessageKeys.Grade);
    public string WheelTypeLabel => LocalizationManager.GetString(MessageKeys.WheelType);
    public string TireTagLabel => LocalizationManager.GetString(MessageKeys.TireTag);

    /// <summary>Works on a copy, so leaving without saving changes nothing.</summary>
    public override Task<bool> OnNavigatingTo(object parameter)
    {
        // Any other parameter type leaves the default-constructed options in place.
        if (parameter is CopyCasingOptions options)
        {
            // Every flag is copied by hand. A flag added to CopyCasingOptions must also be added
            // here, or it falls back to its default value on save.
            CopyCasingOptions = new CopyCasingOptions
            {
                CopyItemCode = options.CopyItemCode,
                CopySize = options.CopySize,
                CopyBrand = options.CopyBrand,
                CopyRequestedTread = options.CopyRequestedTread,
                CopySeries = options.CopySeries,
                CopyTimesRetreaded = options.CopyTimesRetreaded,
                CopyVehicleNumber = options.CopyVehicleNumber,
                CopyGrade = options.CopyGrade,
                CopyCasingValue = options.CopyCasingValue,
                CopyWheelType = options.CopyWheelType,
                CopyTireTag = options.CopyTireTag,
            };
        }

        // The base class decides whether navigation goes ahead. The options are already set by
        // this point.
        return base.OnNavigatingTo(parameter);
    }

    /// <summary>
    /// Generates the SaveCopyOptions command. It pops the modal and hands back the edited clone,
    /// which CopyCasingViewModel.GoToCopyOptionsAsync then takes in place of its own options.
    /// </summary>
    [RelayCommand]
    private Task SaveCopyOptionsAsync() => NavigationService.PopModalAsync(CopyCasingOptions);
}
