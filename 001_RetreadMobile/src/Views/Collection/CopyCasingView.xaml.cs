using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Views.Collection;

public partial class CopyCasingView : BaseContentPage
{
    public CopyCasingView(INavigationService navigationService) : base(navigationService)
    {
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        // Delay lets the page finish appearing before focus is requested; the continuation runs on
        // a background thread, hence the main-thread hop.
        Task.Delay(250).ContinueWith(_ =>
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                NumberOfCopiesField.FocusOnEntry();
            });
        });

        base.OnAppearing();
    }
}
