using CommunityToolkit.Mvvm.ComponentModel;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// A tire brand (or a retread brand), read from the synced size-brand-pattern rows. Screens may edit Name in place, so
/// it raises PropertyChanged.
/// </summary>
public partial class TireBrand : ObservableObject
{
    public int Id { get; set; }

    [ObservableProperty]
    private string _name = string.Empty;
}
