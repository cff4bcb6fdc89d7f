using Plugin.Maui.KeyListener;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.AdjustmentsClaim;
using System.Runtime.CompilerServices;

namespace Retread.Mobile.Views.AdjustmentsClaim;

public partial class ClaimFormView : BaseContentPage
{
	#region Private Members
	private ClaimFormViewModel? _vm;
    #endregion

    #region Contructors
    public ClaimFormView(INavigationService navigationService)
		: base(navigationService)
	{
		this.InitializeComponent();
        BindNamedElements();
        BindReadings();
    }
    #endregion

    #region Event Handlers
    /// <summary>
    /// Handle the Swiped Gesture Recognizer (Swiping Left or Right.)
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void SwipeGestureRecognizer_Swiped(object sender, SwipedEventArgs e)
    {
        // Only the first entry with its keyboard showing is hidden; if none is showing, the swipe
        // does nothing.
        var entry = this.GetVisualTreeDescendants()
            .OfType<Entry>()
            .FirstOrDefault(x => x.IsSoftInputShowing());

        if (entry is not null)
        {
            await entry.HideSoftInputAsync(CancellationToken.None);
        }
    }

    /// <summary>
    /// Handle the binding context change event.
    ///     - This is used to trigger setting up / removing the events.
    /// </summary>
    protected override void OnBindingContextChanged()
    {
        if (_vm is not null)
        {
            // Detaching from the previous view model first stops an old binding context from still
            // moving focus on this page.
            _vm.FocusCasingValue -= FocusCasingValue;
        }

        // Any other binding context type leaves _vm null, so no event is attached.
        _vm = BindingContext as ClaimFormViewModel;

        if (_vm is not null)
        {
            _vm.FocusCasingValue += FocusCasingValue;
        }

        base.OnBindingContextChanged();
    }

    /// <summary>
    /// Handle the focus on the casing value field.
    /// </summary>
    private void FocusCasingValue(object? sender, EventArgs e)
    {
        Task.Delay(250).ContinueWith(_ =>
        {
            // The wait runs off the UI thread, so the focus call is marshalled back to the main
            // thread; touching the view from the continuation would fail.
            MainThread.BeginInvokeOnMainThread(CasingValueField.FocusOnEntry);
        });
    }
    #endregion
}
