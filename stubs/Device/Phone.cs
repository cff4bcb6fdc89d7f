// Stand-in for the phone with the app installed, as Android and MAUI's Android host start it: the
// Essentials services and the dispatcher are set, the app's [Application] class is created and
// builds the MAUI app, its MainLauncher activity is started, and the app's window gets a minimal
// handler whose MauiContext answers MAUI's dialog requests on the Device's screen. The app is found
// by those Android attributes among the assemblies beside the Device; nothing else of it is known.
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Print;
using Android.Runtime;
using CommunityToolkit.Maui.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Dispatching;

namespace Device;

public sealed class Phone : IDisposable
{
    static readonly TimeSpan Settled = TimeSpan.FromMilliseconds(300);
    static readonly TimeSpan LongestWait = TimeSpan.FromSeconds(60);

    readonly List<string> _notes = [];
    Screen _screen = null!;

    /// <summary>
    /// Starts the app on a device whose files and preferences are kept in the data folder, with
    /// the app package's files from the package folder (by default the Raw folder beside the
    /// Device, which the app's Resources/Raw fills).
    /// </summary>
    public Phone(string dataFolder, string? packageFolder = null)
    {
        MainThread.Crashed += e => Note($"! the app failed: {e}");
        MainThread.WorkDone += () => _screen?.Sample();
        MainThread.Invoke(() => Start(dataFolder, packageFolder ?? Path.Combine(AppContext.BaseDirectory, "Raw"))).GetAwaiter().GetResult();
    }

    public MainThread MainThread { get; } = new();

    /// <summary>The app's services.</summary>
    public IServiceProvider Services { get; private set; } = null!;

    public Window Window { get; private set; } = null!;

    /// <summary>
    /// Runs one command of the screen once the app is quiet, lets the app work until it is quiet
    /// again (longer for "wait"), and returns the screen's answer with the texts that appeared on
    /// the screen meanwhile ("~") and what the phone noted (a failure of the app, a photo taken).
    /// </summary>
    public string Do(string command)
    {
        MainThread.WaitUntilQuiet(Settled, LongestWait);
        var answer = MainThread.Invoke(() => _screen.Do(command)).GetAwaiter().GetResult();
        MainThread.WaitUntilQuiet(command.Trim() == "wait" ? TimeSpan.FromSeconds(2) : Settled, LongestWait);
        var seen = MainThread.Invoke(_screen.StopWatching).GetAwaiter().GetResult();
        lock (_notes)
        {
            var notes = string.Concat(_notes.Select(x => x + "\n"));
            _notes.Clear();
            return answer + string.Concat(seen.Select(x => $"  ~ {x}\n")) + notes;
        }
    }

    void Note(string note)
    {
        lock (_notes)
            _notes.Add(note);
    }

    /// <summary>Runs code of the caller on the app's main thread.</summary>
    public Task<T> Run<T>(Func<Task<T>> function) => MainThread.Invoke(function).Unwrap();

    /// <summary>The app is closed: its popups go and its services end.</summary>
    public void Dispose()
    {
        MainThread.Invoke(() =>
        {
            foreach (var popup in PopupExtensions.OpenPopups.ToList())
                popup.Close();

            (Services as IDisposable)?.Dispose();
        }).Wait();
        DispatcherProvider.SetCurrent(null);
        MainThread.Dispose();
    }

    void Start(string dataFolder, string packageFolder)
    {
        var (applicationType, activityType) = FindApp();
        DispatcherProvider.SetCurrent(MainThread);
        Essentials.InstallStorage(dataFolder, packageFolder);
        Essentials.InstallDevice(MainThread, applicationType.Assembly, Note);
        Context.SystemServices[Context.PrintService] = new PrintManager(Path.Combine(dataFolder, "print"));

        var application = (Microsoft.Maui.MauiApplication)Activator.CreateInstance(applicationType, IntPtr.Zero, JniHandleOwnership.DoNotTransfer)!;
        application.OnCreate();
        Services = application.Services;
        var activity = (Activity)Activator.CreateInstance(activityType)!;
        activity.PerformCreate(new Bundle());

        // The activity's window: MAUI asks its handler's context for the dialog delegates.
        Window = (Window)application.Application.CreateWindow(null);
        _screen = new Screen(Window, activity);
        var context = new MauiContext(new DialogServices(Services, _screen));
        Window.ModalPushing += (_, e) => e.Modal.Handler ??= new Handler(context);
        Window.Handler = new Handler(context);
        Window.Page!.Handler ??= new Handler(context);
    }

    /// <summary>
    /// The [Application] class and the MainLauncher activity, in an assembly beside the Device
    /// that builds on Android.
    /// </summary>
    static (Type Application, Type Activity) FindApp()
    {
        foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
        {
            using (var pe = new PEReader(File.OpenRead(file)))
            {
                var metadata = pe.HasMetadata ? pe.GetMetadataReader() : null;
                if (metadata?.IsAssembly != true || !metadata.AssemblyReferences.Any(x => metadata.GetString(metadata.GetAssemblyReference(x).Name) == "Android"))
                    continue;
            }

            var types = Assembly.Load(AssemblyName.GetAssemblyName(file)).GetTypes();
            if (types.FirstOrDefault(x => x.GetCustomAttribute<ApplicationAttribute>() != null) is { } application)
                return (application, types.Single(x => x.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
        }

        throw new InvalidOperationException("No app with an [Application] class is installed beside the Device.");
    }

    sealed class MauiContext(IServiceProvider services) : IMauiContext
    {
        public IServiceProvider Services { get; } = services;

        public IMauiHandlersFactory Handlers => null!;
    }

    /// <summary>The app's services, and the delegates through which MAUI shows its dialogs.</summary>
    sealed class DialogServices(IServiceProvider app, Screen screen) : IKeyedServiceProvider
    {
        public object? GetService(Type serviceType) => app.GetService(serviceType);

        public object? GetKeyedService(Type serviceType, object? serviceKey) => serviceKey switch
        {
            "Microsoft.Maui.Controls.DisplayAlert" => new Func<Page, AlertArguments, Task<bool>>(screen.ShowAlert),
            "Microsoft.Maui.Controls.DisplayActionSheet" => new Func<Page, ActionSheetArguments, Task<string?>>(screen.ShowActionSheet),
            "Microsoft.Maui.Controls.DisplayPrompt" => new Func<Page, PromptArguments, Task<string?>>(screen.ShowPrompt),
            _ => (app as IKeyedServiceProvider)?.GetKeyedService(serviceType, serviceKey),
        };

        public object GetRequiredKeyedService(Type serviceType, object? serviceKey)
            => GetKeyedService(serviceType, serviceKey) ?? throw new InvalidOperationException($"No {serviceType} for {serviceKey}");
    }

    /// <summary>
    /// A view's handler with no platform view: it finishes each navigation request at once and
    /// gives the pages shown a handler of their own.
    /// </summary>
    sealed class Handler(IMauiContext context) : IViewHandler
    {
        public IMauiContext? MauiContext { get; private set; } = context;
        public IElement? VirtualView { get; private set; }
        IView? IViewHandler.VirtualView => (IView?)VirtualView;
        public object? PlatformView => null;
        public object? ContainerView => null;
        public bool HasContainer { get; set; }

        public void SetMauiContext(IMauiContext mauiContext) => MauiContext = mauiContext;
        public void SetVirtualView(IElement view) => VirtualView = view;
        public void UpdateValue(string property) { }
        public void DisconnectHandler() { }
        public Size GetDesiredSize(double widthConstraint, double heightConstraint) => Size.Zero;
        public void PlatformArrange(Rect frame) { }

        public void Invoke(string command, object? args = null)
        {
            if (args is NavigationRequest request)
            {
                foreach (var page in request.NavigationStack.OfType<Page>())
                    page.Handler ??= new Handler(MauiContext!);

                ((IStackNavigation)VirtualView!).NavigationFinished(request.NavigationStack);
            }
        }
    }
}
