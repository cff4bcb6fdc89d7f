using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Hosting;

namespace Retread.Mobile.Mvvm.Extensions;

public static class MauiAppBuilderExtensions
{
    /// <summary>
    /// Sends exceptions that nothing caught, on any thread or in an unobserved task, to the app's
    /// loggers once the app is built.
    /// </summary>
    public static MauiAppBuilder AddCrashLogging(this MauiAppBuilder builder)
    {
        builder.Services.AddSingleton<IMauiInitializeService, CrashLogging>();
        return builder;
    }

    private sealed class CrashLogging : IMauiInitializeService
    {
        public void Initialize(IServiceProvider services)
        {
            var logger = services.GetRequiredService<ILoggerFactory>().CreateLogger("CrashLogging");

            AppDomain.CurrentDomain.UnhandledException += (_, e) => logger.LogCritical(e.ExceptionObject as Exception, "Unhandled exception");
            TaskScheduler.UnobservedTaskException += (_, e) => logger.LogError(e.Exception, "Unobserved task exception");
        }
    }
}
