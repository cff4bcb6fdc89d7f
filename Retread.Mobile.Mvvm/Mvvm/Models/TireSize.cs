using CommunityToolkit.Mvvm.ComponentModel;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// A tire size (295/80R22.5), read from the synced size-brand-pattern rows. Screens may edit Name in place, so
/// it raises PropertyChanged.
/// </summary>
public partial class TireSize : ObservableObject
{
    public int Id { get; set; }

    [ObservableProperty]
    private string _name = string.Empty;
}
