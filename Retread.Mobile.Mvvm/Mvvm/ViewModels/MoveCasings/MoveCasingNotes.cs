using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Constants;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.ViewModels.MoveCasings;

/// <summary>The kinds of move-casing note: stock to a fleet, or casings or finished goods exported to an external dealer.</summary>
internal static class MoveCasingNotes
{
    /// <summary>The message keys of the kinds, as the new-note choice offers them.</summary>
    public static readonly string[] Kinds = [MessageKeys.StockToFleet, MessageKeys.CasingsExport, MessageKeys.FinishedGoodsExport];

    public static DeliveryNoteType TypeOf(string kind) => kind == MessageKeys.StockToFleet ? DeliveryNoteType.StockToFleet : DeliveryNoteType.RetreaderTransferExport;

    public static CasingGroup GroupOf(string kind) => kind == MessageKeys.StockToFleet ? CasingGroup.StockToFleet
        : kind == MessageKeys.FinishedGoodsExport ? CasingGroup.RetreadersExportFinishedGoodProductionTransfer : CasingGroup.RetreadersExportCasing;

    /// <summary>The message key of a note's kind, shown as its title.</summary>
    public static string TitleKey(DeliveryNoteSummary note) => note.DeliveryNoteType == DeliveryNoteType.StockToFleet ? MessageKeys.StockToFleet
        : IsFinishedGoods(note) ? MessageKeys.FinishedGoodsExport : MessageKeys.CasingsExport;

    public static bool IsFinishedGoods(DeliveryNoteSummary note)
        => note.CasingGroup is CasingGroup.RetreadersExportFinishedGoodProductionTransfer or CasingGroup.RetreadersExportFinishedGoodNonProductionTransfer;

    /// <summary>Where the note takes its casings: the fleet's location, or the dealer.</summary>
    public static string Destination(DeliveryNoteSummary note)
        => note.DeliveryNoteType == DeliveryNoteType.StockToFleet ? note.AccountLocationName : $"{note.DealerDOT} - {note.DealerDOTName}";

    /// <summary>The reason the server refused a casing, in the user's language.</summary>
    public static string ErrorText(ILocalizationManager text, int? errorCode, string errorMessage) => errorCode switch
    {
        ErrorCodes.NotFound => text.GetString(MessageKeys.BarCodeNotFoundFullStop),
        ErrorCodes.StockToFleetIncorrectItemCode or ErrorCodes.RetreaderTransferExportIncorrectItemCode => text.GetString(MessageKeys.InvalidItemCode),
        ErrorCodes.StockToFleetCasingInvalid or ErrorCodes.RetreaderTransferExportCasingInvalid => text.GetString(MessageKeys.InvalidCasingStatus),
        ErrorCodes.StockToFleetCasingInvalidFleetSpecsExceeded => text.GetString(MessageKeys.FleetSpecsExceeded),
        ErrorCodes.RetreaderTransferExportCasingNotFinishedGoods => text.GetString(MessageKeys.NotFinishedGood),
        ErrorCodes.DuplicateCasingsFoundForDeliveryNoteCasingBarcode => text.GetString(MessageKeys.MultipleTiresAreAssignedThisBarcodePleaseSelectCorrectTire),
        ErrorCodes.CasingIsActiveOnExistingInTransferNoteOrDeliveryNote => text.GetString(MessageKeys.msgCasingIsInTransferDN),
        _ => text.GetString(errorMessage ?? MessageKeys.UnexpectedError),
    };
}
