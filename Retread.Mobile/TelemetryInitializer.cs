using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.Extensibility;

namespace Retread.Mobile;

/// <summary>
/// Marks each telemetry item with the app's name and version, so its items can be told apart from
/// other senders' and from other releases.
/// </summary>
public class TelemetryInitializer : ITelemetryInitializer
{
	public void Initialize(ITelemetry telemetry)
	{
		telemetry.Context.Cloud.RoleName = AppInfo.Current.Name;
		telemetry.Context.Component.Version = AppInfo.Current.VersionString;
	}
}
