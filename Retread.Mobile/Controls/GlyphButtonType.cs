/*
 * Enumerates the variants a glyph button can be given.
 */
namespace Retread.Mobile.Controls;

public enum GlyphButtonType
{
    Default,
    Positive,
    Negative,
    Neutral,
    Active,
    Theme1,
    Validator,
    Pass,
    Other
}
