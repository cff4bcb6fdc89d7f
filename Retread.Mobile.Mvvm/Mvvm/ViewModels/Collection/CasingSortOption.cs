namespace Retread.Mobile.Mvvm.ViewModels.Collection;

/// <summary>An order of the casing list: its text key and the text shown.</summary>
public record CasingSortOption(string Key, string Label);
