/*
 * Moves keyboard focus to the quantity field whenever the bound view model raises FocusQuantity,
 * re-subscribing each time the binding context changes.
 */
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.ServiceCheckpoint;

namespace Retread.Mobile.Views.ServiceCheckpoint;

/// <summary>
/// The view for selecting a casing service.
/// </summary>
public partial class SelectCasingServiceView
    : BaseContentPage
{
    #region Private Fields

    /// <summary>
    /// The view model currently subscribed to, kept so its handler can be detached later.
    /// </summary>
    private SelectCasingServiceViewModel _vm;

    #endregion

    #region Public Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="SelectCasingServiceView"/> class.
    /// </summary>
    /// <param name="navigationService">The navigation service to use.</param>
    public SelectCasingServiceView(INavigationService navigationService)
        : base(navigationService)
    {
        this.InitializeComponent();
    }

    #endregion

    #region Protected Methods

    /// <inheritdoc />
    protected override void OnBindingContextChanged()
    {
        if (this._vm is not null)
        {
            // Unsubscribe from the previous view model first, so handlers don't stack and an old
            // one can't focus this page.
            this._vm.FocusQuantity -= this.OnFocusQuantity;
        }

        // A context of any other type yields null, leaving no subscription.
        this._vm = this.BindingContext as SelectCasingServiceViewModel;

        if (this._vm is not null)
        {
            this._vm.FocusQuantity += this.OnFocusQuantity;
        }

        base.OnBindingContextChanged();
    }

    #endregion

    #region Private Methods

    private void OnFocusQuantity(object? sender, EventArgs e)
    {
        // The continuation runs off the UI thread, so focusing is posted back to the main thread.
        Task.Delay(250)
            .ContinueWith(x => MainThread.BeginInvokeOnMainThread(() =>
            {
                this.QuantityValueField.FocusOnEntry();
            }));
    }

    #endregion
}
