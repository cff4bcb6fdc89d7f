// Stand-in for CommunityToolkit.Maui: Popup, in the form the app's popups were written for
// (Color, Close and CloseAsync). It is shown over a page with PopupExtensions.ShowPopupAsync.
using CommunityToolkit.Maui.Extensions;

namespace CommunityToolkit.Maui.Views;

public class Popup : ContentView
{
    public static readonly BindableProperty ColorProperty =
        BindableProperty.Create(nameof(Color), typeof(Color), typeof(Popup), Colors.White);

    public static readonly BindableProperty CanBeDismissedByTappingOutsideOfPopupProperty =
        BindableProperty.Create(nameof(CanBeDismissedByTappingOutsideOfPopup), typeof(bool), typeof(Popup), true);

    TaskCompletionSource<object?> _result = new();

    /// <summary>
    /// The colour of the area around the content.
    /// </summary>
    public Color Color
    {
        get => (Color)GetValue(ColorProperty);
        set => SetValue(ColorProperty, value);
    }

    public bool CanBeDismissedByTappingOutsideOfPopup
    {
        get => (bool)GetValue(CanBeDismissedByTappingOutsideOfPopupProperty);
        set => SetValue(CanBeDismissedByTappingOutsideOfPopupProperty, value);
    }

    /// <summary>
    /// Completes with the value the popup was closed with.
    /// </summary>
    public Task<object?> Result => _result.Task;

    public bool IsOpen { get; private set; }

    public void Close(object? result = null)
    {
        if (!IsOpen)
        {
            return;
        }

        IsOpen = false;
        PopupExtensions.Remove(this);
        _result.TrySetResult(result);
    }

    public Task CloseAsync(object? result = null, CancellationToken token = default)
    {
        token.ThrowIfCancellationRequested();
        Close(result);
        return Task.CompletedTask;
    }

    internal void Open()
    {
        if (_result.Task.IsCompleted)
        {
            _result = new();
        }

        IsOpen = true;
    }
}
