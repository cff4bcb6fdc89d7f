using Microsoft.Data.Sqlite;

namespace Retread.Mobile.Tests.Data;

/// <summary>
/// A new, empty data folder of the Device: MAUI's files and the device's preferences (kept for as
/// long as the folder, so that a next start finds them) as the Device sets them up. The app
/// package holds no files. Both are static, so tests that use them share the "AppData" collection.
/// </summary>
internal sealed class AppDataFolder : IDisposable
{
    public AppDataFolder() => Device.Essentials.InstallStorage(Folder, null);

    public string Folder { get; } = Path.Combine(Path.GetTempPath(), "retread-" + Guid.NewGuid().ToString("N"));

    public void Dispose()
    {
        SqliteConnection.ClearAllPools();
        Directory.Delete(Folder, recursive: true);
    }
}
