using System.Reflection;
using Microsoft.Data.Sqlite;
using Microsoft.Maui.Storage;

namespace Retread.Mobile.Tests.Data;

/// <summary>
/// A new, empty app data folder for MAUI's FileSystem, with the device's preferences (kept for as
/// long as the folder, so that a next start finds them), set through Essentials' internal
/// FileSystem.SetCurrent and Preferences.SetDefault hooks as the phone's host sets them. The app
/// package holds no files. Both are static, so tests that use them share the "AppData" collection.
/// </summary>
internal sealed class AppDataFolder : IFileSystem, IDisposable
{
    public AppDataFolder()
    {
        Directory.CreateDirectory(AppDataDirectory);
        Hook(typeof(FileSystem), "SetCurrent", this);
        Hook(typeof(Preferences), "SetDefault", new MemoryPreferences());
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

    private static void Hook(Type essentials, string method, object implementation)
        => essentials.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [implementation]);

    private sealed class MemoryPreferences : IPreferences
    {
        private readonly Dictionary<string, object> _values = [];

        public bool ContainsKey(string key, string sharedName = null) => _values.ContainsKey(key);

        public void Remove(string key, string sharedName = null) => _values.Remove(key);

        public void Clear(string sharedName = null) => _values.Clear();

        public void Set<T>(string key, T value, string sharedName = null) => _values[key] = value;

        public T Get<T>(string key, T defaultValue, string sharedName = null) => _values.TryGetValue(key, out var value) ? (T)value : defaultValue;
    }
}
