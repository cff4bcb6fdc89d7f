// Stand-in for Android (Android.Content.PM): the activity settings named in [Activity].
namespace Android.Content.PM;

public enum ScreenOrientation
{
    Unspecified,
    SensorPortrait
}

[Flags]
public enum ConfigChanges
{
    Orientation = 1,
    ScreenLayout = 2,
    UiMode = 4,
    ScreenSize = 8,
    SmallestScreenSize = 16,
    Density = 32
}
