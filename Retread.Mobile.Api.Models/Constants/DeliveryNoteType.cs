namespace Retread.Mobile.Api.Models.Constants
{
    /// <summary>
    /// Numbering starts at 1. A default of 0 matches no type.
    /// </summary>
    public enum DeliveryNoteType : int
    {
        DeliveryNote = 1,
        PlantToPlantTransfer = 2,
        InternalTransfer = 3,
        ProductionTransfer = 4,
        PendingNRTTransfer = 5,
        StockToFleet = 6,
        RetreaderTransferExport = 7,
        RetreaderTransferImport = 8,
        ProductReturn = 9,
        /// <summary>
        /// A note that a dealer sends in electronically; its delivery date is shown without a
        /// label. No note of the load-truck or delivery screens has this type.
        /// </summary>
        E_Note_from_dealer = 10
    }
}
