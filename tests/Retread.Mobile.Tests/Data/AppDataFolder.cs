using System.Reflection;
using Microsoft.Data.Sqlite;
using Microsoft.Maui.Storage;

namespace Retread.Mobile.Tests.Data;

/// <summary>
/// A new, empty app data folder for MAUI's FileSystem, set through Essentials' internal
/// FileSystem.SetCurrent hook as the phone's host sets it. The app package holds no files.
/// FileSystem is static, so tests that use it share the "AppData" collection.
/// </summary>
internal sealed class AppDataFolder : IFileSystem, IDisposable
{
    public AppDataFolder()
    {
        Directory.CreateDirectory(AppDataDirectory);
        typeof(FileSystem).GetMethod("SetCurrent", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [this]);
    }

    public string AppDataDirectory { get; } = Path.Combine(Path.GetTempPath(), "retread-" + Guid.NewGuid().ToString("N"));

    public string CacheDirectory => AppDataDirectory;

    public Task<bool> AppPackageFileExistsAsync(string filename) => Task.FromResult(false);

    public Task<Stream> OpenAppPackageFileAsync(string filename) => throw new FileNotFoundException(filename);

    public void Dispose()
    {
        SqliteConnection.ClearAllPools();
        Directory.Delete(AppDataDirectory, recursive: true);
    }
}
