/*
 * Byte delivery note states numbered 0–14 without gaps; None is 0, so a field that is never set
 * reads as None.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum DeliveryNoteStatus : byte
    {
        None = 0,
        PendingPickup = 1,
        Pickedup = 2,
        Delivered = 3,
        InboundDelivery = 4,
        OutboundDelivery = 5,
        Received = 6,
        ArrangingForDelivery = 7,
        WaitingForDelivery = 8,
        InDelivery = 9,
        PreparingTransfer = 10,
        ReadyForTransfer = 11,
        TransferInProgress = 12,
        TransferComplete = 13,
        ReturnComplete = 14
    }
}
