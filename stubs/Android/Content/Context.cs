// Stand-in for Android (Android.Content): Context and the device's system services.
namespace Android.Content;

public abstract class Context
{
    public const string PrintService = "print";

    /// <summary>
    /// The device's system services by name; the Device registers them when it starts.
    /// </summary>
    public static Dictionary<string, object> SystemServices { get; } = [];

    public object? GetSystemService(string name) => SystemServices.GetValueOrDefault(name);
}
