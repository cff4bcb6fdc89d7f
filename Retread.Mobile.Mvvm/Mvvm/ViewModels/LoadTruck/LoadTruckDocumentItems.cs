/*
 * Builds the list-item view models that show a load-truck note, with their labels already
 * translated. Each factory looks up the note's title through TitleKey, where any type not listed
 * there falls back to the delivery-note title. It reads the other labels from the localization
 * manager and passes them, with the note and an optional options command, to the item's
 * constructor.
 */
using CommunityToolkit.Mvvm.Input;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;
using Retread.Mobile.Mvvm.ViewModels.Documents;

namespace Retread.Mobile.Mvvm.ViewModels.LoadTruck;

/// <summary>The list item of a load-truck note, by its type, as the document list and the e-mail screens show it.</summary>
internal static class LoadTruckDocumentItems
{
    /// <summary>The most characters a note's special instruction holds.</summary>
    public const int SpecialInstructionMaxLength = 250;

    /// <summary>The message key of the name of a note type.</summary>
    public static string TitleKey(DeliveryNoteType type) => type switch
    {
        DeliveryNoteType.InternalTransfer => MessageKeys.lblInternalTransfer,
        DeliveryNoteType.PlantToPlantTransfer => MessageKeys.PlantToPlant,
        DeliveryNoteType.PendingNRTTransfer => MessageKeys.PendingNRTTransfer,
        DeliveryNoteType.ProductReturn => MessageKeys.ProductReturn,
        _ => MessageKeys.DeliveryNote,
    };

    /// <summary>
    /// The delivery-note item gets the local, cash and delivery-date labels; options stays null
    /// when no command is given.
    /// </summary>
    public static DeliveryNoteListItemViewModel DeliveryNote(DeliveryNoteSummary note, ILocalizationManager text, IAsyncRelayCommand<DeliveryNoteListItemViewModel> options = null)
        => new(note, options, text.GetString(TitleKey(note.DeliveryNoteType)), text.GetString(MessageKeys.Local), text.GetString(MessageKeys.Cash), text.GetString(MessageKeys.DeliveryDate));

    /// <summary>
    /// The transfer item gets the from, to and transfer-date labels.
    /// </summary>
    public static TransferListItemViewModel Transfer(DeliveryNoteSummary note, ILocalizationManager text, IAsyncRelayCommand<TransferListItemViewModel> options = null)
        => new(note, options, text.GetString(TitleKey(note.DeliveryNoteType)), text.GetString(MessageKeys.From), text.GetString(MessageKeys.To), text.GetString(MessageKeys.TransferDate));

    /// <summary>
    /// The product-return item takes one label fewer: only to and the return date.
    /// </summary>
    public static ProductReturnListItemViewModel ProductReturn(DeliveryNoteSummary note, ILocalizationManager text, IAsyncRelayCommand<ProductReturnListItemViewModel> options = null)
        => new(note, options, text.GetString(TitleKey(note.DeliveryNoteType)), text.GetString(MessageKeys.To), text.GetString(MessageKeys.ReturnDate));
}
