/*
 * Each constant is a single-character string meant to be shown in a Font Awesome icon font, so
 * views can refer to an icon by name instead of an escape code. The constants are const, so their
 * values are compiled into every caller, and assemblies that use them must be rebuilt after a
 * value changes. A glyph only renders when the text uses the matching icon font.
 */
namespace Retread.Mobile.Resources.Fonts;

public static class FontAwesomeIcons
{
    public const string BARCODE = "\uf02a";
    public const string CALENDAR = "\uf133";
    public const string CALENDAR_DAYS = "\uf073";
    public const string CHECK = "\uf00c";
    public const string CAMERA = "\uf030";
    public const string CANCEL = "\uf05e";
    public const string TRASH = "\uf1f8";
    public const string TRASH_CAN = "\uf2ed";
    public const string TRASH_RESTORE = "\uf829";
    public const string RFID = "\uf09e";
    public const string VERTICAL_ELLIPSIS = "\uf142";
    public const string HORIZONTAL_ELLIPSIS = "\uf141";
    public const string SIGN_IN = "\uf2f6";
    public const string SIGN_OUT = "\uf2f5";
    public const string BARS = "\uf0c9";
    public const string TIMES = "\uf00d";
    public const string REDO_ALT = "\uf2f9";
    public const string SYNC_ALT = "\uf2f1";
    public const string PAPER_PLANE = "\uf1d8";
    public const string COG = "\uf013";
    public const string QUESTION_CIRCLE = "\uf059";
    public const string SORT_DOWN = "\uf160";
    public const string TIMES_CIRCLE = "\uf057";
    public const string USER_SHIELD = "\uf505";
    public const string FILE_CONTRACT = "\uf56c";
    public const string UPLOAD = "\uf093";
    public const string ARROW_LEFT = "\uf060";
    public const string LOCK = "\uf023";
    public const string EXCLAMATION_CIRCLE = "\uf06a";
    public const string EXCLAMATION_TRIANGLE = "\uf071";
    public const string CHECK_CIRCLE = "\uf058";
    public const string PRINT = "\uf02f";
    public const string PDF = "\uf1c1";
    public const string EXCLAMATION = "\uf12a";
    public const string PLUS_CIRCLE = "\uf055";
    public const string PERSON_PLUS = "\uf234";
    public const string CHEVRON_LEFT = "\uf053";
    public const string USER_GEAR = "\uf4fe";
    public const string CLOUD_DOWNLOAD = "\uf381";
    public const string CHEVRON_RIGHT = "\uf054";
    public const string STAR = "\uf005";
    public const string PLUS = "\uf067";
    public const string SIGNATURE = "\ue211";
    public const string SEARCH = "\uf002";
    public const string SLIDERS = "\uf1de";
    public const string SEND = "\ue20a";
    public const string FACTORY = "\uf3b3";
    public const string STORE = "\uf54f";
    public const string CIRCLE = "\uf111";
    public const string SMALL_CIRCLE = "\ue122";
    /// <summary>
    /// The uppercase hex digits in these escapes mean the same as lowercase ones.
    /// </summary>
    public const string WHEEL = "\uF631";
    public const string KEY = "\uF084";
    public const string USER = "\uF007";
    public const string GLOBE = "\uF0AC";
    /// <summary>
    /// A plain percent sign, not an escape code.
    /// </summary>
    public const string PERCENT = "%";
    public const string CIRCLE_INFO = "\uF05A";
    public const string RETRY = "\uF2F9";
    public const string EYE = "\uf06e";
    public const string EYE_SLASH = "\uf070";
}
