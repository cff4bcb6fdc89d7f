namespace Retread.Mobile.Mvvm.Constants;

/// <summary>
/// Patterns that the whole text of an entry must match (FilteredInputEntryBehavior.ValidCharacters).
/// </summary>
public static class RegexFilters
{
    public const string NUMERIC_CHARACTERS_ONLY = "^[0-9]*$";
}
