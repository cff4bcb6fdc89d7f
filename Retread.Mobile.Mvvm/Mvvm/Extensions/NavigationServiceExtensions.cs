using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.Extensions;

public static class NavigationServiceExtensions
{
    /// <summary>
    /// Asks the user to confirm uploading a note; true when they choose to upload.
    /// </summary>
    public static Task<bool> ShowUploadNoteConfirmationAsync(this INavigationService navigationService, ILocalizationManager localizationManager)
        => navigationService.ShowConfirmationAsync(
            localizationManager.GetString(MessageKeys.UploadNoteMessage),
            localizationManager.GetString(MessageKeys.UploadNoteTitle),
            localizationManager.GetString(MessageKeys.lblUpload),
            localizationManager.GetString(MessageKeys.lblCancel));
}
