using CommunityToolkit.Mvvm.ComponentModel;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// A tire pattern, or series (or a retread pattern), read from the synced size-brand-pattern rows. Screens may edit Name in place, so
/// it raises PropertyChanged.
/// </summary>
public partial class TireSeries : ObservableObject
{
    public int Id { get; set; }

    [ObservableProperty]
    private string _name = string.Empty;
}
