/*
 * The allowed-characters pattern and the Regex built from it are both attached properties stored
 * on the Entry itself, so the static text handler can read per-entry state without an instance.
 * The Regex is built lazily on the first non-blank text change and cached, and changing the
 * pattern clears that cache so the next change rebuilds it. Unloading the Entry removes the
 * behavior, which runs OnDetachingFrom to unsubscribe both handlers.
 */
using System.Text.RegularExpressions;

namespace Retread.Mobile.Behaviors;

/// <summary>
/// There currently doesn't seem to be an OOTB mechanism for restricting text input by an individual Entry to only certain characters. This provides one
/// by watching for when text changes, checking it against a Regex based on permitted characters, and then reversing a change to a character that is disallowed
/// </summary>
public class FilteredInputEntryBehavior : Behavior<Entry>
{
    public static readonly BindableProperty ValidCharactersProperty =
        BindableProperty.CreateAttached("ValidCharacters",
                                        typeof(string),
                                        typeof(FilteredInputEntryBehavior),
                                        default(string),
                                        // This causes it to invalidate the current Regex object when the characters change
                                        propertyChanged: (sender, oldValue, newValue) =>
                                        {
                                            if (Equals(oldValue, newValue) || sender is null)
                                            {
                                                return;
                                            }

                                            SetValidCharactersRegex(sender, null);
                                        });

    /// <summary>
    /// Holds the Regex built from ValidCharacters; null means it has not been built yet or has been
    /// cleared by a pattern change.
    /// </summary>
    public static readonly BindableProperty ValidCharactersRegexProperty =
        BindableProperty.CreateAttached("ValidCharactersRegex",
                                        typeof(Regex),
                                        typeof(FilteredInputEntryBehavior),
                                        default(Regex));

    public static void SetValidCharacters(BindableObject bindable, string value) => bindable.SetValue(ValidCharactersProperty, value);
    public static string GetValidCharacters(BindableObject bindable) => (string)bindable.GetValue(ValidCharactersProperty);

    public static void SetValidCharactersRegex(BindableObject bindable, Regex? value) => bindable.SetValue(ValidCharactersRegexProperty, value);
    public static Regex GetValidCharactersRegex(BindableObject bindable) => (Regex)bindable.GetValue(ValidCharactersRegexProperty);

    protected override void OnAttachedTo(Entry bindable)
    {
        bindable.TextChanged += OnTextChanged;
        bindable.Unloaded += Bindable_Unloaded;
    }

    /// <summary>
    /// Removing the behavior from the Entry's collection is what triggers OnDetachingFrom.
    /// </summary>
    private void Bindable_Unloaded(object? sender, EventArgs e)
    {
        (sender as Entry)?.Behaviors.Remove(this);
    }

    protected override void OnDetachingFrom(Entry bindable)
    {
        bindable.TextChanged -= OnTextChanged;
        bindable.Unloaded -= Bindable_Unloaded;
    }

    static void OnTextChanged(object? sender, TextChangedEventArgs e)
    {
        // Empty or whitespace-only text is never checked, so clearing the field is always
        // accepted.
        if (string.IsNullOrWhiteSpace(e.NewTextValue))
        {
            return;
        }

        Entry entry = (sender as Entry)!;
        Regex? validCharacters = GetValidCharactersRegex(entry);

        if (validCharacters is null)
        {
            string expression = GetValidCharacters(entry);

            // A blank pattern means no filtering at all, and the cache stays null, so the pattern
            // is read again on every change.
            if (!string.IsNullOrWhiteSpace(expression))
            {
                validCharacters = new Regex(expression, RegexOptions.Compiled);
                SetValidCharactersRegex(entry, validCharacters);
            }
        }

        // IsMatch tests the whole new text, so only an anchored pattern restricts every character.
        // For example, with "^[0-9]*$", typing "a" after "12" gives "12a", which fails, so the
        // text goes back to "12".
        if (validCharacters is not null && !validCharacters.IsMatch(e.NewTextValue))
        {
            // The caret position is read before the old text is put back and then applied again.
            int cursorPosition = entry.CursorPosition;
            entry.Text = e.OldTextValue;
            entry.CursorPosition = cursorPosition;
        }
    }
}
