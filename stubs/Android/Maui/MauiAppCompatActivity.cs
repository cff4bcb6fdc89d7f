// Stand-in for MAUI's Android host: the activity base class that MAUI apps derive from.
using Android.App;
using Android.OS;
using Microsoft.Maui.ApplicationModel;

namespace Microsoft.Maui;

public class MauiAppCompatActivity : Activity
{
    /// <summary>
    /// The created activity becomes the current one (Platform.CurrentActivity).
    /// </summary>
    protected override void OnCreate(Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        AndroidPlatform.CurrentActivity = this;
    }
}
