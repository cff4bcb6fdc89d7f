/*
 * Holds one on/off flag per casing value. Each field becomes a generated observable property that
 * raises a change notice when set, so a bound switch and any code reading the object see the same
 * choice. Every flag starts false.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>Which values of a casing its copies take over; screens bind the flags.</summary>
public partial class CopyCasingOptions : ObservableObject
{
    [ObservableProperty]
    private bool _copyItemCode;

    [ObservableProperty]
    private bool _copySize;

    [ObservableProperty]
    private bool _copyBrand;

    [ObservableProperty]
    private bool _copyRequestedTread;

    [ObservableProperty]
    private bool _copySeries;

    [ObservableProperty]
    private bool _copyTimesRetreaded;

    [ObservableProperty]
    private bool _copyVehicleNumber;

    [ObservableProperty]
    private bool _copyGrade;

    [ObservableProperty]
    private bool _copyCasingValue;

    [ObservableProperty]
    private bool _copyWheelType;

    [ObservableProperty]
    private bool _copyTireTag;
}
