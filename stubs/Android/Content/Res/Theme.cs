// Stand-in for Android (Android.Content.Res): an activity's theme.
namespace Android.Content.Res;

public sealed class Theme
{
    /// <summary>
    /// The style resource applied last.
    /// </summary>
    public int? Style { get; private set; }

    /// <summary>
    /// On a phone, force decides whether the style's values overwrite values the theme already
    /// has; a text screen has no such values, so the style always takes over.
    /// </summary>
    public void ApplyStyle(int resId, bool force) => Style = resId;
}
