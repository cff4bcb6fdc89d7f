using CommunityToolkit.Mvvm.ComponentModel;

namespace Retread.Mobile.Mvvm.Models;

/// <summary>
/// A damage (removal reason, reject condition, claim failure) with its translated text:
/// Description is the translation of its code, DisplayName the code and that text. Screens may
/// edit DisplayName in place, so it raises PropertyChanged.
/// </summary>
public partial class LocalizedDamage : ObservableObject
{
    public int Id { get; set; }

    public string Code { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    [ObservableProperty]
    private string _displayName = string.Empty;
}
