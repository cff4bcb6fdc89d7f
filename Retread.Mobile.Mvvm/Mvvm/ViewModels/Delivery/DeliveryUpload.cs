using System.Net.Http;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Extensions;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.Delivery;

/// <summary>The upload of one pending delivery, as the list and the summary offer it.</summary>
internal static class DeliveryUpload
{
    /// <summary>
    /// Uploads the note once the driver and the customer have signed it and the user confirms,
    /// and tells how it went; true when the note left the device.
    /// </summary>
    public static async Task<bool> UploadAsync(INavigationService navigation, ILocalizationManager text, IDeliveryNoteService service, long deliveryNoteId)
    {
        if (await service.GetSignatureByIdAsync(deliveryNoteId) is not { DriverSignature: not null, CustomerSignature: not null })
        {
            await navigation.ShowDialogAsync(text.GetString(MessageKeys.SignatureRequired), text.GetString(MessageKeys.UploadNoteTitle));
            return false;
        }

        if (!await navigation.ShowUploadNoteConfirmationAsync(text))
        {
            return false;
        }

        try
        {
            var response = await service.UploadPendingDeliveriesAsync([deliveryNoteId]);
            if (response.Data?.Successful?.Contains(deliveryNoteId) == true)
            {
                await navigation.ShowToastAsync(text.GetString(MessageKeys.Uploaded));
                return true;
            }

            await navigation.ShowDialogAsync(
                text.GetString(response.Data?.Failed?.FirstOrDefault()?.ErrorMessage ?? response.ErrorMessage ?? MessageKeys.Error),
                text.GetString(MessageKeys.Error));
        }
        catch (HttpRequestException)
        {
            await navigation.ShowDialogAsync(text.GetString(MessageKeys.NoInternetConnection));
        }

        return false;
    }
}
