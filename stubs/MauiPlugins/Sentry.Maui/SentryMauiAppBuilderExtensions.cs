// Stand-in for Sentry.Maui: UseSentry, which starts the real Sentry SDK with the app's options.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;

namespace Sentry.Maui;

public class SentryMauiOptions : SentryOptions;

public static class SentryMauiAppBuilderExtensions
{
    /// <summary>
    /// The options are filled, and the SDK started, when the app is built: MauiProgram reads their
    /// values from configuration that it adds after this call.
    /// </summary>
    public static MauiAppBuilder UseSentry(this MauiAppBuilder builder, Action<SentryMauiOptions> configureOptions)
    {
        builder.Services.Configure(configureOptions);
        builder.Services.AddSingleton<IMauiInitializeService, SentryInitializer>();
        return builder;
    }

    /// <summary>
    /// Starts the SDK at build time and flushes it when the app's services are disposed.
    /// </summary>
    sealed class SentryInitializer : IMauiInitializeService, IDisposable
    {
        IDisposable? _sdk;

        /// <summary>
        /// With no DSN in the options or in SENTRY_DSN, the SDK starts switched off (its empty
        /// DSN) instead of refusing to start.
        /// </summary>
        public void Initialize(IServiceProvider services)
        {
            var options = services.GetRequiredService<IOptions<SentryMauiOptions>>().Value;
            options.Dsn ??= Environment.GetEnvironmentVariable("SENTRY_DSN") ?? "";
            _sdk = SentrySdk.Init(options);
        }

        public void Dispose() => _sdk?.Dispose();
    }
}
