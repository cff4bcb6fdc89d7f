using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.ViewModels;
using Retread.Mobile.Mvvm.ViewModels.Popups;
using Retread.Mobile.Mvvm.ViewModels.Support;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// Navigates by view model: the page registered for the view model and both objects come from the
/// services. Dialogs are the page's alerts; action sheets, radio choices, barcode entry, the
/// loading indicator and toasts are the popups registered for their view models.
/// </summary>
public class NavigationService : INavigationService
{
    private readonly IServiceProvider _services;
    private readonly ILocalizationManager _localizationManager;
    private readonly Dictionary<Type, Type> _pageTypes = [];
    private readonly Dictionary<Page, TaskCompletionSource<object?>> _modalResults = [];
    private INavigation _navigation = null!;
    private LoadingIndicatorViewModel? _loadingIndicator;

    public NavigationService(IServiceProvider services, ILocalizationManager localizationManager)
    {
        _services = services;
        _localizationManager = localizationManager;
    }

    /// <summary>
    /// The page on screen: the top modal page, else the top of the navigation stack.
    /// </summary>
    private Page CurrentPage => _navigation.ModalStack.LastOrDefault() ?? _navigation.NavigationStack[^1];

    public void Register<TViewModel, TPage>()
    where TViewModel : IBaseViewModel
    where TPage : Page
        => _pageTypes[typeof(TViewModel)] = typeof(TPage);

    public void Initialize(INavigation appNavigation) => _navigation = appNavigation;

    public Task<bool> PushAsync<TViewModel>()
    where TViewModel : IBaseViewModel
        => PushAsync<TViewModel, object?>(null);

    public async Task<bool> PushAsync<TViewModel, TParams>(TParams parameters, bool fireSourceEvents = true)
    where TViewModel : IBaseViewModel
    {
        if (fireSourceEvents && ViewModelOf(CurrentPage) is { } source && !await source.OnNavigatingFrom(true))
            return false;

        var (page, viewModel) = CreatePage<TViewModel>();
        if (!await viewModel.OnNavigatingTo(parameters!))
            return false;

        await _navigation.PushAsync(page);
        await viewModel.OnNavigatedTo();
        return true;
    }

    /// <summary>
    /// Leaves the page on screen unless its view model refuses. A modal page closes with no result;
    /// the root page is never left.
    /// </summary>
    public async Task<bool> PopAsync(bool fireDestinationEvents = true)
    {
        var isModal = _navigation.ModalStack.Count > 0;
        if (!isModal && _navigation.NavigationStack.Count < 2)
            return false;

        if (ViewModelOf(CurrentPage) is { } viewModel && !await viewModel.OnNavigatingFrom(false))
            return false;

        if (isModal)
        {
            await CloseModalAsync(null);
            return true;
        }

        await _navigation.PopAsync();
        if (fireDestinationEvents && ViewModelOf(CurrentPage) is { } destination)
            await destination.OnNavigatedTo();

        return true;
    }

    /// <summary>
    /// Completes when the modal page closes, with the value given to PopModalAsync, or the default
    /// when it is closed another way or the value is not a TResult.
    /// </summary>
    public async Task<TResult> PushModalAsync<TViewModel, TParams, TResult>(TParams parameters)
        where TViewModel : IBaseViewModel
    {
        var (page, viewModel) = CreatePage<TViewModel>();
        if (!await viewModel.OnNavigatingTo(parameters!))
            return default!;

        var result = new TaskCompletionSource<object?>();
        _modalResults[page] = result;
        await _navigation.PushModalAsync(page);
        await viewModel.OnNavigatedTo();

        return await result.Task is TResult value ? value : default!;
    }

    public Task PopModalAsync<TResult>(TResult result) => CloseModalAsync(result);

    public async Task<bool> ReplaceAsync<TViewModel>()
    where TViewModel : IBaseViewModel
    {
        var previous = _navigation.NavigationStack[^1];
        var (page, viewModel) = CreatePage<TViewModel>();
        if (!await viewModel.OnNavigatingTo(null!))
            return false;

        await _navigation.PushAsync(page);
        _navigation.RemovePage(previous);
        await viewModel.OnNavigatedTo();
        return true;
    }

    /// <summary>
    /// Closes every modal page and goes back to the first page; unless forced, the page on screen
    /// may refuse.
    /// </summary>
    public async Task<bool> RootAsync(bool force = false, bool fireEvents = true)
    {
        if (!force && ViewModelOf(CurrentPage) is { } viewModel && !await viewModel.OnNavigatingFrom(false))
            return false;

        await CloseModalsAsync();
        await _navigation.PopToRootAsync();
        if (fireEvents && ViewModelOf(_navigation.NavigationStack[0]) is { } root)
            await root.OnNavigatedTo();

        return true;
    }

    /// <summary>
    /// The view model's page becomes the only page, with no way back.
    /// </summary>
    public async Task<bool> ChangeRootAsync<TViewModel>()
    where TViewModel : IBaseViewModel
    {
        var (page, viewModel) = CreatePage<TViewModel>();
        if (!await viewModel.OnNavigatingTo(null!))
            return false;

        await CloseModalsAsync();
        _navigation.InsertPageBefore(page, _navigation.NavigationStack[0]);
        await _navigation.PopToRootAsync(false);
        await viewModel.OnNavigatedTo();
        return true;
    }

    public Task ShowToastModalAsync(string message) => OpenToast(message, null);

    public Task ShowDialogAsync(string message) => ShowDialogAsync(message, null!);

    public Task ShowDialogAsync(string message, string title)
        => ShowDialogAsync(message, title, _localizationManager.GetString(MessageKeys.lblOK));

    public Task ShowDialogAsync(string message, string title, string button1Text)
        => CurrentPage.DisplayAlertAsync(title, message, button1Text);

    public Task ShowDialogAsync(string message, string title, string button1Text, string button2Text)
        => CurrentPage.DisplayAlertAsync(title, message, button1Text, button2Text);

    public Task<string> ShowPromptAsync(string message, string title, string button1Text, string button2Text, string placeholder, int maxLength, Keyboard keyboard)
        => CurrentPage.DisplayPromptAsync(title, message, button1Text, button2Text, placeholder, maxLength, keyboard);

    public Task<string> ShowActionSheetAsync(string title, params string[] actionKeys)
        => ShowActionSheetWithTitleAsync(title, null!, [], actionKeys);

    public Task<string> ShowActionSheetAsync(string title, IEnumerable<string> criticalActionKeys, params string[] actionKeys)
        => ShowActionSheetWithTitleAsync(title, null!, criticalActionKeys, actionKeys);

    public Task<string> ShowActionSheetWithTitleAsync(string title, string message, params string[] actionKeys)
        => ShowActionSheetWithTitleAsync(title, message, [], actionKeys);

    /// <summary>
    /// Returns the key of the chosen action, or MessageKeys.lblCancel.
    /// </summary>
    public async Task<string> ShowActionSheetWithTitleAsync(string title, string message, IEnumerable<string> criticalActionKeys, params string[] actionKeys)
    {
        var viewModel = _services.GetRequiredService<ActionSheetViewModel>();
        viewModel.PageTitle = title;
        viewModel.Message = message;
        viewModel.ActionKeys = [.. actionKeys];
        viewModel.CriticalActionKeys = [.. criticalActionKeys];

        return (string)(await ShowPopupAsync(viewModel))!;
    }

    public Task<bool> ShowConfirmationAsync(string message, string title, string confirmText, string cancelText)
        => CurrentPage.DisplayAlertAsync(title, message, confirmText, cancelText);

    /// <summary>
    /// One indicator at a time: showing it again while it is open changes its message.
    /// </summary>
    public void ShowLoadingIndicator(string message, string title = null!)
    {
        if (_loadingIndicator is not null)
        {
            UpdateLoadingMessage(message, title);
            return;
        }

        _loadingIndicator = _services.GetRequiredService<LoadingIndicatorViewModel>();
        _loadingIndicator.Message = message;
        _ = OpenPopup(_loadingIndicator);
    }

    public void CloseLoadingIndicator()
    {
        _loadingIndicator?.FinishCommand.Execute(null);
        _loadingIndicator = null;
    }

    public void UpdateLoadingMessage(string message, string title = null!)
    {
        if (_loadingIndicator is not null)
            _loadingIndicator.Message = message;
    }

    /// <summary>
    /// Returns once the toast is up; it closes itself after the duration.
    /// </summary>
    public Task ShowToastAsync(string message, ToastDuration duration = ToastDuration.Short, double fontSize = 14)
    {
        _ = OpenToast(message, duration == ToastDuration.Long ? 3500 : 2000);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Returns the key of the option selected when the user applies, or null when none is.
    /// </summary>
    public async Task<string> ShowRadioSelectWithTitleAsync(string title, string message, string selectedOptionKey, params string[] optionKeys)
    {
        var viewModel = _services.GetRequiredService<RadioSelectViewModel>();
        viewModel.PageTitle = title;
        viewModel.Message = message;
        viewModel.SelectedOptionKey = selectedOptionKey;
        viewModel.OptionKeys = [.. optionKeys];

        return (string)(await ShowPopupAsync(viewModel))!;
    }

    /// <summary>
    /// Returns the typed barcode, or null when cancelled. When the user chooses the camera
    /// instead, the camera page opens and its barcode is returned.
    /// </summary>
    public async Task<string> ShowEnterBarcodeDialogAsync(string title = null!, string message = null!, string okLabel = null!, string cancelLabel = null!)
    {
        var viewModel = _services.GetRequiredService<EnterBarcodeViewModel>();
        viewModel.PageTitle = title;
        viewModel.Message = message;
        viewModel.OkLabel = okLabel;
        viewModel.CancelLabel = cancelLabel;

        var barcode = (string)(await ShowPopupAsync(viewModel))!;
        return viewModel.LaunchCameraScanner
            ? await PushModalAsync<BarcodeCaptureViewModel, object?, string>(null)
            : barcode;
    }

    private static IBaseViewModel? ViewModelOf(Page page) => page.BindingContext as IBaseViewModel;

    /// <summary>
    /// A page whose constructor already took its view model keeps it; any other gets one from the
    /// services.
    /// </summary>
    private (Page Page, TViewModel ViewModel) CreatePage<TViewModel>()
    where TViewModel : IBaseViewModel
    {
        var page = (Page)_services.GetRequiredService(_pageTypes[typeof(TViewModel)]);
        if (page.BindingContext is not TViewModel viewModel)
        {
            viewModel = (TViewModel)_services.GetRequiredService(typeof(TViewModel));
            page.BindingContext = viewModel;
        }

        return (page, viewModel);
    }

    private async Task CloseModalAsync(object? result)
    {
        var page = await _navigation.PopModalAsync();
        if (_modalResults.Remove(page, out var pending))
            pending.SetResult(result);
    }

    private async Task CloseModalsAsync()
    {
        while (_navigation.ModalStack.Count > 0)
            await CloseModalAsync(null);
    }

    /// <summary>
    /// Shows the popup of a view model and completes with the result it closes with.
    /// </summary>
    private async Task<object?> ShowPopupAsync(BaseViewModel viewModel)
    {
        var closed = OpenPopup(viewModel);
        await viewModel.OnNavigatedTo();
        return await closed;
    }

    private Task<object?> OpenPopup(object viewModel)
        => CurrentPage.ShowPopupAsync(_services.GetRequiredService<PopupMap>().CreatePopup(_services, viewModel));

    /// <summary>
    /// The toast's view starts its own countdown; without a duration the view model's default
    /// holds.
    /// </summary>
    private Task<object?> OpenToast(string message, int? durationMilliseconds)
    {
        var viewModel = _services.GetRequiredService<ToastModalViewModel>();
        viewModel.Message = message;
        if (durationMilliseconds is int duration)
            viewModel.DurationMilliseconds = duration;

        return OpenPopup(viewModel);
    }
}
