/*
 * Backs a single-choice popup. The caller sets OptionKeys, and optionally SelectedOptionKey, and
 * on navigation each key becomes a localized RadioOptionViewModel in Options. Apply raises
 * Finished with the key of the first option marked selected.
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
    public partial class RadioSelectViewModel : BaseViewModel
    {
        [ObservableProperty] private string? _message;
        [ObservableProperty] private string? _applyLabel;
        [ObservableProperty] private List<string>? _optionKeys;
        [ObservableProperty] private string? _selectedOptionKey;
        public ObservableRangeCollection<RadioOptionViewModel> Options { get; } = new();

        public RadioSelectViewModel(INavigationService navigationService, ILocalizationManager localizationManager)
            : base(navigationService, localizationManager)
        {
        }

        public event EventHandler<string>? Finished;

        public override Task OnNavigatedTo()
        {
            ApplyLabel = LocalizationManager.GetString(MessageKeys.Apply);
            // OptionKeys must be set before navigation, because Select on null throws.
            // Preselection is an exact, case-sensitive match, so a null or unknown
            // SelectedOptionKey leaves nothing selected.
            Options.ReplaceRange(OptionKeys.Select(x => new RadioOptionViewModel { MessageKey = x, Text = LocalizationManager.GetString(x), IsSelected = x.Equals(SelectedOptionKey)}));

            return base.OnNavigatedTo();
        }

        [RelayCommand]    
        private void OnFinish() => Finished?.Invoke(this, Options.FirstOrDefault(x => x.IsSelected)?.MessageKey);
    }
}
