/*
 * Collects a signee name and a drawn signature on a modal page and hands them back to the caller
 * once both pass validation. OnNavigatingTo fills the title, the signee fields, the localized
 * labels and the name-required message from a SignatureParameter. The save command runs the
 * validators through HasErrorsAsync and pops the modal with a SignatureResult only when no errors
 * are found.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using FluentValidation;

using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Signature
{
    public partial class SignatureViewModel : BaseValidatableViewModel<SignatureViewModel>
    {
        private string _signeeRequiredMessage;

        public SignatureViewModel(
            INavigationService navigationService,
            ILocalizationManager localizationManager
        ) : base(navigationService, localizationManager)
        {
        }

        public override Task<bool> OnNavigatingTo(object parameter)
        {
            // The parameter must be a SignatureParameter: anything else makes this null, and the
            // property reads below then throw.
            var signatureParam = parameter as SignatureParameter;

            PageTitle = signatureParam.PageTitle;
            SigneeName = signatureParam.SigneeName;
            SigneeTitle = signatureParam.SigneeTitle;

            InstructionText = LocalizationManager.GetString(MessageKeys.SignHere);
            ClearText = LocalizationManager.GetString(MessageKeys.Clear);

            // The name rule's message comes from the caller, not from the localization manager, so
            // it is kept in a field for the validators.
            _signeeRequiredMessage = signatureParam.NameIsRequiredText;

            return base.OnNavigatingTo(parameter);
        }

        #region Validation
        protected override void SetupSynchronousValidators(AbstractValidator<SignatureViewModel> validator)
        {
            // WithMessage with a plain string stores the value as it is when the rule is built, so
            // the message shown is whatever _signeeRequiredMessage held at that moment.
            validator
                .RuleFor(x => x.SigneeName)
                .NotEmpty()
                .WithMessage(_signeeRequiredMessage);

            // NotNull rejects only a missing array; an empty byte array still passes.
            validator
                .RuleFor(x => x.SignatureBytes)
                .NotNull()
                .WithMessage(LocalizationManager.GetString(MessageKeys.SignatureRequired));
        }
        #endregion

        /// <summary>
        /// Validates the signee name and signature, then closes the modal page
        /// returning them as a (SignatureResult).
        /// </summary>
        [RelayCommand]
        private async Task SaveSignatureAsync()
        {
            // Busy is set before validation so the saving indicator shows while the checks run; it
            // is cleared only on failure, and a successful save pops the modal without resetting
            // it.
            IsBusy = true;
            BusyMessage = LocalizationManager.GetString(MessageKeys.Saving);

            if (await HasErrorsAsync())
            {
                IsBusy = false;
                return;
            }

            // Only the name and signature bytes are returned; SigneeTitle stays behind.
            await NavigationService.PopModalAsync(new SignatureResult
            {
                SigneeName = this.SigneeName,
                SigneeSignatureBytes = this.SignatureBytes
            });
        }

        #region Observable Properties

        [ObservableProperty]
        private string _pageTitle;

        [ObservableProperty]
        private byte[] _signatureBytes;

        [ObservableProperty]
        private string _signeeName;

        [ObservableProperty]
        private string _signeeTitle;

        [ObservableProperty]
        private string _instructionText;

        [ObservableProperty]
        private string _clearText;

        [ObservableProperty]
        private string _isSigneeRequired;

        /// <summary>
        /// The validators above do not check this 24-character limit.
        /// </summary>
        [ObservableProperty]
        private int _signeeNameMaxLength = 24;

        #endregion
    }
}
