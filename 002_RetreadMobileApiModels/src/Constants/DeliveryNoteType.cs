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
        ProductReturn = 9
    }
}
