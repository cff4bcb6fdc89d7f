/*
 * Runs a popup for typing a barcode, with an optional switch to camera scanning. On navigation it
 * fills any labels left unset, decides whether camera scanning is offered, and turns validation
 * on. Finish raises Finished with the barcode only after validation passes. Cancel and the scan
 * command raise Finished with null. The scan command sets LaunchCameraScanner first, so a handler
 * can tell a scan request from a plain cancel.
 */
using BarcodeScanner.Mobile;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Media;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;
using System;
using System.Threading.Tasks;

namespace Retread.Mobile.Mvvm.ViewModels.Popups
{
    public partial class EnterBarcodeViewModel : BaseValidatableViewModel<EnterBarcodeViewModel>
    {
        private readonly IUserSettingsService _userSettingsService;
        private readonly IUserSessionService _userSessionService;
        private readonly IFeatureToggleService _featureToggleService;

        [ObservableProperty] private string? _message;
        [ObservableProperty] private string? _placeholder = "--";
        [ObservableProperty] private string? _barcode;
        [ObservableProperty] private bool _isCameraAvailable;
        [ObservableProperty] private bool _scanByCameraEnabled;
        [ObservableProperty] private string? _cancelLabel;
        [ObservableProperty] private string? _okLabel;
        [ObservableProperty] private bool _launchCameraScanner;

        public EnterBarcodeViewModel(INavigationService navigationService, ILocalizationManager localizationManager, IUserSettingsService userSettingsService, IUserSessionService userSessionService, IFeatureToggleService featureToggleService)
            : base(navigationService, localizationManager)
        {
            _userSettingsService = userSettingsService;
            _userSessionService = userSessionService;
            _featureToggleService = featureToggleService;
        }

        public event EventHandler<string>? Finished;

        public int MaxLength => 12;
        public string ValidBarcodeCharacters => RegexFilters.NUMERIC_CHARACTERS_ONLY;

        [RelayCommand]
        private void ScanBarcode()
        {
            // This is set before Cancel so the flag is already in place when Finished handlers
            // run. It stays false unless camera scanning was enabled.
            LaunchCameraScanner = ScanByCameraEnabled;
            Cancel();
        }

        public override async Task OnNavigatedTo()
        {
            // The ??= assignments keep any title, message or labels the caller set before
            // navigation and only fill blanks with localized defaults.
            PageTitle ??= LocalizationManager.GetString(MessageKeys.EnterBarcode);
            Message ??= LocalizationManager.GetString(MessageKeys.TypeBarcodeToMarkScanned);
            CancelLabel ??= LocalizationManager.GetString(MessageKeys.lblCancel);
            OkLabel ??= LocalizationManager.GetString(MessageKeys.lblOK);
            IsCameraAvailable = MediaPicker.Default.IsCaptureSupported;
            // Camera scanning needs all three conditions: capture support, the current user's
            // camera scanner setting, and iOS or Android. The setting is fetched only when capture
            // is supported.
            if (IsCameraAvailable && await _userSettingsService.GetCameraBarcodeScannerSettingAsync(_userSessionService.CurrentUserContext.User.Id) && (DeviceInfo.Platform == DevicePlatform.iOS || DeviceInfo.Platform == DevicePlatform.Android))
            {
                ScanByCameraEnabled = true;
            }

            EnableValidation = true;
            await base.OnNavigatedTo();
        }

        [RelayCommand]
        private void Cancel()
        {
            EnableValidation = false;
            // This reports null rather than the typed text, so a cancelled popup never returns a
            // barcode even if one was entered.
            Finished?.Invoke(this, null);
        }

        [RelayCommand]
        private async Task OnFinishAsync()
        {
            // When any rule fails, Finished is not raised.
            if (await HasErrorsAsync())
            {
                return;
            }
            
            Finished?.Invoke(this, Barcode);
        }

        protected override void SetupSynchronousValidators(AbstractValidator<EnterBarcodeViewModel> validator)
        {
            var errorMessage = _featureToggleService.FeatureIsEnabled(FeatureToggles.RestrictBarcodeLenghtToNineDigits) ? LocalizationManager.GetString(MessageKeys.InvalidBarcode) : LocalizationManager.GetString(MessageKeys.BarcodeLengthMessage);
            // Blank input (null, empty or whitespace) gets the required-field message. Otherwise
            // the length must be 3 to 9 with the nine-digit toggle on, or 3 to MaxLength (12) with
            // it off, and both bounds share errorMessage. For example, 10 digits pass with the
            // toggle off but fail with it on.
            validator.RuleFor(x => x.Barcode).NotEmpty().WithMessage(LocalizationManager.GetString(MessageKeys.RequiredField)).MinimumLength(3).WithMessage(errorMessage).MaximumLength(_featureToggleService.FeatureIsEnabled(FeatureToggles.RestrictBarcodeLenghtToNineDigits) ? 9 : MaxLength).WithMessage(errorMessage);
        }
    }
}
