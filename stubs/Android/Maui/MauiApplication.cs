// Stand-in for MAUI's Android host: the application class that builds the MAUI app when the OS
// creates it.
using Android.Runtime;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui;

public abstract class MauiApplication : IPlatformApplication
{
    /// <summary>
    /// The handle of the Java object behind the application; the Device has none.
    /// </summary>
    protected MauiApplication(IntPtr handle, JniHandleOwnership ownership)
    {
    }

    public IServiceProvider Services { get; private set; } = null!;

    public IApplication Application { get; private set; } = null!;

    /// <summary>
    /// The OS has created the application: the MAUI app is built and its Application created
    /// from the app's services.
    /// </summary>
    public virtual void OnCreate()
    {
        var mauiApp = CreateMauiApp();
        Services = mauiApp.Services;
        IPlatformApplication.Current = this;
        Application = Services.GetRequiredService<IApplication>();
    }

    protected abstract MauiApp CreateMauiApp();
}
