namespace Retread.Mobile.Mvvm.Models;

/// <summary>A way to sort a list: its message key, and the text shown for it.</summary>
public record SortOption(string Key, string Label);
