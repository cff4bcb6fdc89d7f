/*
 * View model for a timed toast popup: after navigation it waits DurationMilliseconds, then raises
 * Finished so the subscriber can close it.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Popups
{
    public partial class ToastModalViewModel : BaseViewModel
    {
        public ToastModalViewModel(INavigationService navigationService,
            ILocalizationManager localizationManager) : base(navigationService, localizationManager) { }

        public event EventHandler? Finished;

        public override async Task OnNavigatedTo()
        {
            await base.OnNavigatedTo();

            // The delay is read when navigation completes, so set the duration beforehand; the
            // default is 2000 ms.
            await Task.Delay(DurationMilliseconds);

            // If nothing subscribes, the toast stays open.
            Finished?.Invoke(this, EventArgs.Empty);
        }

        [ObservableProperty]
        private string _message;

        [ObservableProperty]
        private int _durationMilliseconds = 2000;
    }
}
