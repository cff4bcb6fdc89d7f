// Stand-in for MAUI's Android Platform class (Microsoft.Maui.ApplicationModel.Platform on a phone),
// whose CurrentActivity the app reads. The app's project file aliases it as Platform:
//   <Using Include="Microsoft.Maui.ApplicationModel.AndroidPlatform" Alias="Platform" />
using Android.App;

namespace Microsoft.Maui.ApplicationModel;

public static class AndroidPlatform
{
    /// <summary>
    /// The activity created last.
    /// </summary>
    public static Activity? CurrentActivity { get; internal set; }
}
