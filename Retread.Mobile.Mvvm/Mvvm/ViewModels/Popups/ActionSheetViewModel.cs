/*
 * Backs an action sheet popup. The caller fills ActionKeys, and optionally CriticalActionKeys, and
 * on navigation each key becomes a localized ActionViewModel in Actions. Choosing an action raises
 * Finished with that action's key. Dismissing raises Finished with the cancel message key, so one
 * handler covers both outcomes.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Retread.Mobile.Mvvm.ViewModels.Popups
{
    public partial class ActionSheetViewModel : BaseViewModel
    {
        [ObservableProperty] private string? _message;
        [ObservableProperty] private string? _cancelLabel;
        [ObservableProperty] private List<string>? _actionKeys;
        [ObservableProperty] private List<string>? _criticalActionKeys;
        public ObservableRangeCollection<ActionViewModel> Actions { get; } = new();

        public ActionSheetViewModel(INavigationService navigationService, ILocalizationManager localizationManager)
            : base(navigationService, localizationManager)
        {
        }

        public event EventHandler<string>? Finished;

        public override Task OnNavigatedTo()
        {
            CancelLabel = LocalizationManager.GetString(MessageKeys.lblCancel);
            // ActionKeys must be set before navigation, because Select on a null list throws. A
            // null CriticalActionKeys leaves every action non-critical. ReplaceRange swaps the
            // whole list, so navigating again does not stack old entries.
            Actions.ReplaceRange(ActionKeys.Select(x => new ActionViewModel { MessageKey = x, Text = LocalizationManager.GetString(x), IsCritical = CriticalActionKeys?.Contains(x) ?? false }));

            return base.OnNavigatedTo();
        }

        [RelayCommand]
        private void Action(string actionKey) => Finished?.Invoke(this, actionKey);

        [RelayCommand]
        private void OnFinish() => Finished?.Invoke(this, MessageKeys.lblCancel);
    }
}
