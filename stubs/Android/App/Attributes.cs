// Stand-in for Android (Android.App): the attributes that mark the app's application and activity
// classes; the Device finds them by these.
using Android.Content.PM;

namespace Android.App;

[AttributeUsage(AttributeTargets.Class)]
public sealed class ApplicationAttribute : Attribute;

[AttributeUsage(AttributeTargets.Class)]
public sealed class ActivityAttribute : Attribute
{
    public string? Theme { get; set; }

    /// <summary>
    /// The activity that starts when the app is launched.
    /// </summary>
    public bool MainLauncher { get; set; }

    public ScreenOrientation ScreenOrientation { get; set; }

    /// <summary>
    /// The configuration changes the activity handles itself instead of being restarted.
    /// </summary>
    public ConfigChanges ConfigurationChanges { get; set; }
}
