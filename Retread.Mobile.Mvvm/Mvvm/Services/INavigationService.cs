/*
 * Declares view-model-first navigation plus user dialogs. Register pairs a view model type with a
 * page type, and Initialize supplies the INavigation the service works against. The push and
 * replace calls name only a view model type, optionally with parameters. PushModalAsync is typed
 * to await a TResult, and PopModalAsync takes a result value. The interface also covers alerts,
 * prompts, action sheets, radio selection, barcode entry, toasts and a loading indicator with its
 * own show, update and close calls.
 */
using CommunityToolkit.Maui.Core;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Retread.Mobile.Mvvm.ViewModels;

namespace Retread.Mobile.Mvvm.Services;

public interface INavigationService
{
    void Register<TViewModel, TPage>()
    where TViewModel : IBaseViewModel
    where TPage : Page;

    void Initialize(INavigation appNavigation);

    Task<bool> PushAsync<TViewModel>()
    where TViewModel : IBaseViewModel;

    /// <summary>
    /// fireSourceEvents defaults to true, so callers must pass false to suppress the source-side
    /// events.
    /// </summary>
    Task<bool> PushAsync<TViewModel, TParams>(
        TParams parameters,
        bool fireSourceEvents = true)
    where TViewModel : IBaseViewModel;

    /// <summary>
    /// fireDestinationEvents defaults to true.
    /// </summary>
    Task<bool> PopAsync(bool fireDestinationEvents = true);

    /// <summary>
    /// The three type arguments set the view model shown, the parameter type and the type of the
    /// awaited result.
    /// </summary>
    Task<TResult> PushModalAsync<TViewModel, TParams, TResult>(TParams parameters)
        where TViewModel : IBaseViewModel;

    Task PopModalAsync<TResult>(TResult result);

    Task<bool> ReplaceAsync<TViewModel>()
    where TViewModel : IBaseViewModel;

    /// <summary>
    /// No view model type is given. By default force is false and fireEvents is true.
    /// </summary>
    Task<bool> RootAsync(
        bool force = false,
        bool fireEvents = true);

    Task<bool> ChangeRootAsync<TViewModel>()
    where TViewModel : IBaseViewModel;

    Task ShowToastModalAsync(string message);

    Task ShowDialogAsync(string message);

    Task ShowDialogAsync(string message, string title);

    Task ShowDialogAsync(string message, string title, string button1Text);

    Task ShowDialogAsync(string message, string title, string button1Text, string button2Text);

    /// <summary>
    /// The maximum length and the MAUI Keyboard let callers restrict what the prompt accepts.
    /// </summary>
    Task<string> ShowPromptAsync(
        string message,
        string title,
        string button1Text,
        string button2Text,
        string placeholder,
        int maxLength,
        Keyboard keyboard);

    Task<string> ShowActionSheetAsync(
        string title,
        params string[] actionKeys);

    /// <summary>
    /// The critical keys come before the action keys because a params array must be the last
    /// parameter.
    /// </summary>
    Task<string> ShowActionSheetAsync(
        string title,
        IEnumerable<string> criticalActionKeys,
        params string[] actionKeys);

    Task<string> ShowActionSheetWithTitleAsync(
        string title,
        string message,
        params string[] actionKeys);

    Task<string> ShowActionSheetWithTitleAsync(
      string title,
      string message,
      IEnumerable<string> criticalActionKeys,
      params string[] actionKeys);

    Task<bool> ShowConfirmationAsync(
        string message,
        string title,
        string confirmText,
        string cancelText);

    /// <summary>
    /// Show, update and close are synchronous and return no task, so callers cannot await them.
    /// </summary>
    void ShowLoadingIndicator(string message, string title = null);

    void CloseLoadingIndicator();

    void UpdateLoadingMessage(string message, string title = null);

    /// <summary>
    /// By default the toast is short and uses a font size of 14.
    /// </summary>
    Task ShowToastAsync(string message, ToastDuration duration = ToastDuration.Short, double fontSize = 14);

    /// <summary>
    /// selectedOptionKey names the option that starts out selected among optionKeys.
    /// </summary>
    Task<string> ShowRadioSelectWithTitleAsync(
        string title,
        string message,
        string selectedOptionKey,
        params string[] optionKeys);

    Task<string> ShowEnterBarcodeDialogAsync(string title = null, string message = null, string okLabel = null, string cancelLabel = null);
}
