// Stand-in for Android (Android.App): Activity, with the calls the Device makes on it as the OS.
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.App;

public class Activity : Context
{
    public Theme Theme { get; } = new();

    /// <summary>
    /// The OS starts the activity: OnCreate runs with the saved state.
    /// </summary>
    public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);

    /// <summary>
    /// A key event for the activity. True when the activity consumed it; when false, the Device
    /// hands the key on to the focused view.
    /// </summary>
    public virtual bool DispatchKeyEvent(KeyEvent e) => false;

    protected virtual void OnCreate(Bundle savedInstanceState)
    {
    }
}
