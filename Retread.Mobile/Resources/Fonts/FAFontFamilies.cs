namespace Retread.Mobile.Resources.Fonts;

/// <summary>
/// Font Awesome glyphs named by their icon; drawn with one of the FontAwesome font families.
/// </summary>
public static class FAFontFamilies
{
    public const string FAUser = FontAwesomeIcons.USER;
}
