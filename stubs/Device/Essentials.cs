// Stand-in for the phone's side of MAUI Essentials: the services that Android supplies, set through
// Essentials' internal SetDefault/SetCurrent hooks as the platform build does. Files and
// preferences live under the device's data folder (so they outlast a restart of the app); the
// app package's files come from a folder (the app's Resources/Raw). The phone is an Android phone,
// as the app is built for, and its camera takes a small blank picture into the cache folder.
using System.Reflection;
using System.Reflection.Emit;
using System.Text.Json;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Media;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Storage;

namespace Device;

public static class Essentials
{
    /// <summary>
    /// Files (data folder's "files" and "cache") and preferences ("preferences.json") of the data
    /// folder, and the package's files from the package folder.
    /// </summary>
    public static void InstallStorage(string dataFolder, string? packageFolder)
    {
        Hook(typeof(FileSystem), "SetCurrent", new Files(dataFolder, packageFolder));
        Hook(typeof(Preferences), "SetDefault", new FilePreferences(Path.Combine(dataFolder, "preferences.json")));
    }

    /// <summary>
    /// The rest of what the phone supplies: its main thread, the network, the app's identity (from
    /// its assembly), the phone itself (Android) and its camera, which notes each photo it takes.
    /// </summary>
    public static void InstallDevice(MainThread mainThread, Assembly app, Action<string> note)
    {
        typeof(Microsoft.Maui.ApplicationModel.MainThread).GetMethod("SetCustomImplementation", BindingFlags.Static | BindingFlags.NonPublic)!
            .Invoke(null, [new Func<bool>(() => mainThread.IsCurrent), new Action<Action>(x => mainThread.Dispatch(x))]);
        Hook(typeof(Connectivity), "SetCurrent", new Network());
        Hook(typeof(AppInfo), "SetCurrent", new Package(app));
        Hook(typeof(DeviceInfo), "SetCurrent", new AndroidPhone());
        Hook(typeof(MediaPicker), "SetDefault", new Camera(note));
    }

    static void Hook(Type essentials, string method, object implementation)
        => essentials.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [implementation]);

    sealed class Files(string dataFolder, string? packageFolder) : IFileSystem
    {
        public string AppDataDirectory { get; } = Directory.CreateDirectory(Path.Combine(dataFolder, "files")).FullName;

        public string CacheDirectory { get; } = Directory.CreateDirectory(Path.Combine(dataFolder, "cache")).FullName;

        public Task<bool> AppPackageFileExistsAsync(string filename) => Task.FromResult(packageFolder != null && File.Exists(PackageFile(filename)));

        public Task<Stream> OpenAppPackageFileAsync(string filename) => Task.FromResult<Stream>(File.OpenRead(PackageFile(filename)));

        /// <summary>A device with no package folder holds no package files.</summary>
        string PackageFile(string filename) => Path.Combine(packageFolder ?? throw new FileNotFoundException(filename), filename);
    }

    /// <summary>Preferences kept as JSON in one file, written on every change.</summary>
    sealed class FilePreferences(string file) : IPreferences
    {
        readonly Dictionary<string, JsonElement> _values = File.Exists(file)
            ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file))!
            : [];

        public bool ContainsKey(string key, string? sharedName = null)
        {
            lock (_values)
                return _values.ContainsKey(Key(key, sharedName));
        }

        public void Remove(string key, string? sharedName = null) => Change(x => x.Remove(Key(key, sharedName)));

        public void Clear(string? sharedName = null) => Change(x =>
        {
            foreach (var key in x.Keys.Where(k => k.StartsWith(Key("", sharedName))).ToList())
                x.Remove(key);
        });

        public void Set<T>(string key, T value, string? sharedName = null) => Change(x => x[Key(key, sharedName)] = JsonSerializer.SerializeToElement(value));

        public T Get<T>(string key, T defaultValue, string? sharedName = null)
        {
            lock (_values)
                return _values.TryGetValue(Key(key, sharedName), out var value) ? value.Deserialize<T>()! : defaultValue;
        }

        static string Key(string key, string? sharedName) => sharedName == null ? key : $"{sharedName}/{key}";

        void Change(Action<Dictionary<string, JsonElement>> change)
        {
            lock (_values)
            {
                change(_values);
                File.WriteAllText(file, JsonSerializer.Serialize(_values));
            }
        }
    }

    /// <summary>The network as the machine has it.</summary>
    sealed class Network : IConnectivity
    {
        public IEnumerable<ConnectionProfile> ConnectionProfiles => [ConnectionProfile.WiFi];

        public NetworkAccess NetworkAccess => System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() ? NetworkAccess.Internet : NetworkAccess.None;

        public event EventHandler<ConnectivityChangedEventArgs>? ConnectivityChanged { add { } remove { } }
    }

    /// <summary>The installed app: its name and version are its assembly's.</summary>
    sealed class Package(Assembly app) : IAppInfo
    {
        public string PackageName => app.GetName().Name!;

        public string Name => app.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? PackageName;

        public Version Version => app.GetName().Version!;

        public string VersionString => Version.ToString(3);

        public string BuildString => Version.Revision.ToString();

        public AppTheme RequestedTheme => AppTheme.Light;

        public AppPackagingModel PackagingModel => AppPackagingModel.Packaged;

        public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;

        public void ShowSettingsUI()
        {
        }
    }

    /// <summary>An Android phone.</summary>
    sealed class AndroidPhone : IDeviceInfo
    {
        public string Model => "Device";
        public string Manufacturer => "Device";
        public string Name => "Device";
        public string VersionString => "14";
        public Version Version => new(14, 0);
        public DevicePlatform Platform => DevicePlatform.Android;
        public DeviceIdiom Idiom => DeviceIdiom.Phone;
        public DeviceType DeviceType => DeviceType.Virtual;
    }

    /// <summary>The camera: each photo is a small blank picture, written to a file in the cache folder.</summary>
    sealed class Camera(Action<string> note) : IMediaPicker
    {
        static readonly byte[] Blank = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAQAAAADCAIAAAA7ljmRAAAADklEQVR42mP4jwQYcHIAu4cj3Y6RqkoAAAAASUVORK5CYII=");
        static readonly Type PhotoFile = MakePhotoFile();

        public bool IsCaptureSupported => true;
        public Task<FileResult?> PickPhotoAsync(MediaPickerOptions? options = null) => throw new NotSupportedException();
        public Task<List<FileResult>> PickPhotosAsync(MediaPickerOptions? options = null) => throw new NotSupportedException();
        public Task<FileResult?> PickVideoAsync(MediaPickerOptions? options = null) => throw new NotSupportedException();
        public Task<List<FileResult>> PickVideosAsync(MediaPickerOptions? options = null) => throw new NotSupportedException();
        public Task<FileResult?> CaptureVideoAsync(MediaPickerOptions? options = null) => throw new NotSupportedException();

        public Task<FileResult?> CapturePhotoAsync(MediaPickerOptions? options = null)
        {
            var file = Path.Combine(FileSystem.CacheDirectory, $"IMG_{DateTime.Now:yyyyMMdd_HHmmss_fff}.png");
            File.WriteAllBytes(file, Blank);
            note($"camera: a photo was taken ({Path.GetFileName(file)}, 4x3 blank)");
            return Task.FromResult((FileResult?)Activator.CreateInstance(PhotoFile, file));
        }

        /// <summary>
        /// A FileResult that opens its file, as Android's does: the portable Essentials cannot open
        /// one, and its opener is internal, so this type is made at run time with the opener
        /// overridden (the runtime lets it, through IgnoresAccessChecksTo).
        /// </summary>
        static Type MakePhotoFile()
        {
            var assembly = AssemblyBuilder.DefineDynamicAssembly(new("DevicePhotoFile"), AssemblyBuilderAccess.Run);
            assembly.SetCustomAttribute(new(typeof(System.Runtime.CompilerServices.IgnoresAccessChecksToAttribute).GetConstructor([typeof(string)])!, ["Microsoft.Maui.Essentials"]));
            var type = assembly.DefineDynamicModule("DevicePhotoFile").DefineType("PhotoFile", TypeAttributes.Public | TypeAttributes.Sealed, typeof(FileResult));
            var il = type.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, [typeof(string)]).GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Call, typeof(FileResult).GetConstructor([typeof(string)])!);
            il.Emit(OpCodes.Ret);
            var opener = typeof(FileBase).GetMethod("PlatformOpenReadAsync", BindingFlags.Instance | BindingFlags.NonPublic)!;
            var open = type.DefineMethod(opener.Name, MethodAttributes.Assembly | MethodAttributes.Virtual | MethodAttributes.HideBySig, typeof(Task<Stream>), []);
            il = open.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Call, typeof(FileBase).GetProperty(nameof(FileBase.FullPath))!.GetMethod!);
            il.Emit(OpCodes.Call, typeof(File).GetMethod(nameof(File.OpenRead))!);
            il.Emit(OpCodes.Call, typeof(Task).GetMethod(nameof(Task.FromResult))!.MakeGenericMethod(typeof(Stream)));
            il.Emit(OpCodes.Ret);
            type.DefineMethodOverride(open, opener);
            return type.CreateType();
        }
    }
}
