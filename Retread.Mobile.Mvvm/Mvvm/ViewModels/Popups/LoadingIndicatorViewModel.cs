/*
 * Holds the text for a loading popup; its finish command raises Finished with empty event args.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System;

namespace Retread.Mobile.Mvvm.ViewModels.Popups
{
    public partial class LoadingIndicatorViewModel : ObservableObject
    {
        [ObservableProperty] private string? _message;

        public event EventHandler<EventArgs>? Finished;

        [RelayCommand]
        private void OnFinish() => Finished?.Invoke(this, EventArgs.Empty);
    }
}
