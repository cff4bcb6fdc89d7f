using System.Text.Json.Nodes;
using Device;
using Microsoft.AspNetCore.Builder;
using Microsoft.Maui.Controls;
using Retread.Mobile.Tests.Data;
using RetreadApi;

namespace Retread.Mobile.Tests.Navigation;

/// <summary>
/// The app as the Device starts it (MainApplication, MauiProgram, MainActivity, the window), on a
/// device of its own, with the API stand-in in-process on a free port that the package's
/// Settings.json names. Start again for the next start of the app on the same device. Tests that
/// use it share the "AppData" collection, since MAUI's current app and Essentials are static.
/// </summary>
internal sealed class AppOnDevice : IDisposable
{
    private readonly AppDataFolder _folder = new();

    public AppOnDevice()
    {
        Api = RetreadApiServer.Start("--Port", "0");
        var package = Directory.CreateDirectory(Path.Combine(_folder.Folder, "package")).FullName;
        var settings = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Raw", "Settings.json")))!;
        settings["ApiSettings"]!["MobileServiceUrl"] = Api.Urls.First();
        File.WriteAllText(Path.Combine(package, "Settings.json"), settings.ToJsonString());
        Start();
    }

    public WebApplication Api { get; }

    public Phone Phone { get; private set; }

    /// <summary>Starts the app and lets it get through its start (the splash).</summary>
    public void Start()
    {
        Phone?.Dispose();
        Phone = new Phone(Path.Combine(_folder.Folder, "data"), Path.Combine(_folder.Folder, "package"));
        Do("");
    }

    public string Do(string command) => Phone.Do(command);

    /// <summary>The number on the screen of the first line that holds the text.</summary>
    public string N(string text) => Do("screen").Split('\n').Skip(1).First(x => x.Contains(text)).Trim().Split(' ')[0];

    /// <summary>Runs on the app's main thread.</summary>
    public T On<T>(Func<T> function) => Phone.MainThread.Invoke(function).GetAwaiter().GetResult();

    public Page Shown => On(() => Phone.Window.Navigation.ModalStack.LastOrDefault() ?? ((NavigationPage)Phone.Window.Page).CurrentPage);

    public void Dispose()
    {
        Phone.Dispose();
        Api.DisposeAsync().AsTask().Wait();
        _folder.Dispose();
    }
}
