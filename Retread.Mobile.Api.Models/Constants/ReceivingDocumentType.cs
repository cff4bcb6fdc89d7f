/*
 * Int receiving document kinds 1–4; the default value 0 names none.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum ReceivingDocumentType : int
    {
        WorkOrder = 1,
        PlantToPlantTransferNote = 2,
        CasingTransfer = 3,
        FinishedGoodsTransfer = 4
    }
}
