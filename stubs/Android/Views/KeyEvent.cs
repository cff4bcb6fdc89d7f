// Stand-in for Android (Android.Views): key events, as a hardware keyboard or barcode scanner
// sends them to the activity.
namespace Android.Views;

public enum KeyEventActions
{
    Down,
    Up,
    /// <summary>
    /// Several characters delivered at once, in Characters.
    /// </summary>
    Multiple
}

/// <summary>
/// Key codes; digits and letters run in order from Num0 and A.
/// </summary>
public enum Keycode
{
    Unknown = 0,
    Num0 = 7,
    A = 29,
    Space = 62,
    Enter = 66,
    NumpadEnter = 160
}

public class KeyEvent
{
    /// <summary>
    /// A key pressed or released, by its key code.
    /// </summary>
    public KeyEvent(KeyEventActions action, Keycode code)
    {
        Action = action;
        KeyCode = code;
        UnicodeChar = code switch
        {
            >= Keycode.Num0 and < Keycode.Num0 + 10 => '0' + (code - Keycode.Num0),
            >= Keycode.A and < Keycode.A + 26 => 'a' + (code - Keycode.A),
            Keycode.Space => ' ',
            Keycode.Enter or Keycode.NumpadEnter => '\n',
            _ => 0
        };
    }

    /// <summary>
    /// The key that types the character (shifted for capitals), pressed or released.
    /// </summary>
    public KeyEvent(KeyEventActions action, char character)
        : this(action, char.ToLowerInvariant(character) switch
        {
            >= '0' and <= '9' and var digit => Keycode.Num0 + (digit - '0'),
            >= 'a' and <= 'z' and var letter => Keycode.A + (letter - 'a'),
            ' ' => Keycode.Space,
            '\n' or '\r' => Keycode.Enter,
            _ => Keycode.Unknown
        })
    {
        UnicodeChar = character == '\r' ? '\n' : character;
    }

    /// <summary>
    /// A run of characters delivered in one event.
    /// </summary>
    public KeyEvent(string characters)
    {
        Action = KeyEventActions.Multiple;
        KeyCode = Keycode.Unknown;
        Characters = characters;
    }

    public KeyEventActions Action { get; }

    public Keycode KeyCode { get; }

    /// <summary>
    /// The character the key types, or 0.
    /// </summary>
    public int UnicodeChar { get; }

    public string? Characters { get; }
}
