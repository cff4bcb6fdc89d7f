namespace Retread.Mobile.Mvvm.Models;

/// <summary>An order for a casing list: its message key and the text shown for it.</summary>
public class CasingSortOption
{
    public string Key { get; set; }
    public string Label { get; set; }
}
