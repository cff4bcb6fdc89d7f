using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Retread.Mobile;

/// <summary>
/// The app's logger, for code that no service reaches (a page's own constructor); null until the
/// app has its services.
/// </summary>
public static class Global
{
    public static ILogger? Logger => IPlatformApplication.Current?.Services.GetService<ILoggerFactory>()?.CreateLogger("Retread.Mobile");
}
