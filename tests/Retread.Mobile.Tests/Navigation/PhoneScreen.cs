using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Media;
using Microsoft.Maui.Storage;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Tests.Data;

namespace Retread.Mobile.Tests.Navigation;

/// <summary>
/// The app on a screen with no platform: MAUI's dispatcher and files, the app's resources, and a
/// window on a NavigationPage whose handlers finish navigation and answer the page alerts from
/// Answers through MAUI's keyed dialog delegates (Shown records what was asked). Tests that use it
/// share the "AppData" collection, since MAUI's current app and files are static.
/// </summary>
internal sealed class PhoneScreen : IDisposable
{
    readonly AppDataFolder _folder = new();

    public PhoneScreen(Action<IServiceCollection> register)
    {
        DispatcherProvider.SetCurrent(new InlineDispatcherProvider());
        typeof(MediaPicker).GetMethod("SetDefault", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [new NoCamera()]);

        var app = new App();
        typeof(App).GetMethod("InitializeComponent", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(app, null);

        var services = new ServiceCollection()
            .AddSingleton<ILocalizationManager, KeysAsText>()
            .AddSingleton<INavigationService, NavigationService>()
            .AddKeyedSingleton<Func<Page, AlertArguments, Task<bool>>>("Microsoft.Maui.Controls.DisplayAlert", (_, args) => Answer<bool>(args))
            .AddKeyedSingleton<Func<Page, PromptArguments, Task<string>>>("Microsoft.Maui.Controls.DisplayPrompt", (_, args) => Answer<string>(args));
        register(services);
        Services = services.BuildServiceProvider();
        Navigation = Services.GetRequiredService<INavigationService>();

        var root = new NavigationPage(new ContentPage());
#pragma warning disable CS0618 // The app itself starts through MainPage.
        app.MainPage = root;
#pragma warning restore CS0618
        var window = (Window)((IApplication)app).CreateWindow(null);
        var context = new Context(Services);
        window.ModalPushing += (_, e) => e.Modal.Handler ??= new Handler(context);
        window.Handler = new Handler(context);
        root.Handler = new Handler(context);
        Navigation.Initialize(root.Navigation);
        Root = root;
    }

    public IServiceProvider Services { get; }

    public INavigationService Navigation { get; }

    public NavigationPage Root { get; }

    public Queue<object> Answers { get; } = new();

    public List<object> Shown { get; } = [];

    Task<T> Answer<T>(object question)
    {
        Shown.Add(question);
        return Task.FromResult((T)Answers.Dequeue());
    }

    public void Dispose() => _folder.Dispose();

    sealed class KeysAsText : ILocalizationManager
    {
        public string GetString(string resourceKey) => resourceKey;
        public string GetString(string resourceKey, string defaultValue) => resourceKey;
        public string GetString(string resourceId, string resourceSet, string defaultValue) => resourceId;
        public Task InitializeTranslationsAsync(string languageCode, bool downloadIfMissing = true, bool isLanguageChanged = false) => Task.CompletedTask;
    }

    sealed class NoCamera : IMediaPicker
    {
        public bool IsCaptureSupported => false;
        public Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null) => throw new NotSupportedException();
        public Task<List<FileResult>> PickPhotosAsync(MediaPickerOptions options = null) => throw new NotSupportedException();
        public Task<FileResult> CapturePhotoAsync(MediaPickerOptions options = null) => throw new NotSupportedException();
        public Task<FileResult> PickVideoAsync(MediaPickerOptions options = null) => throw new NotSupportedException();
        public Task<List<FileResult>> PickVideosAsync(MediaPickerOptions options = null) => throw new NotSupportedException();
        public Task<FileResult> CaptureVideoAsync(MediaPickerOptions options = null) => throw new NotSupportedException();
    }

    sealed class Context(IServiceProvider services) : IMauiContext
    {
        public IServiceProvider Services { get; } = services;
        public IMauiHandlersFactory Handlers => null;
    }

    /// <summary>
    /// Finishes each navigation request at once and gives the pages shown a handler of their own.
    /// </summary>
    sealed class Handler(IMauiContext context) : IViewHandler
    {
        public IMauiContext MauiContext { get; private set; } = context;
        public IElement VirtualView { get; private set; }
        IView IViewHandler.VirtualView => (IView)VirtualView;
        public object PlatformView => null;
        public object ContainerView => null;
        public bool HasContainer { get; set; }

        public void SetMauiContext(IMauiContext mauiContext) => MauiContext = mauiContext;
        public void SetVirtualView(IElement view) => VirtualView = view;
        public void UpdateValue(string property) { }
        public void DisconnectHandler() { }
        public Size GetDesiredSize(double widthConstraint, double heightConstraint) => Size.Zero;
        public void PlatformArrange(Rect frame) { }

        public void Invoke(string command, object args = null)
        {
            if (args is NavigationRequest request)
            {
                foreach (var page in request.NavigationStack.OfType<Page>())
                    page.Handler ??= new Handler(MauiContext);

                ((IStackNavigation)VirtualView).NavigationFinished(request.NavigationStack);
            }
        }
    }

    sealed class InlineDispatcherProvider : IDispatcherProvider, IDispatcher
    {
        public IDispatcher GetForCurrentThread() => this;
        public bool IsDispatchRequired => false;
        public bool Dispatch(Action action) { action(); return true; }
        public bool DispatchDelayed(TimeSpan delay, Action action) { Task.Delay(delay).ContinueWith(_ => action()); return true; }
        public IDispatcherTimer CreateTimer() => throw new NotSupportedException();
    }
}
