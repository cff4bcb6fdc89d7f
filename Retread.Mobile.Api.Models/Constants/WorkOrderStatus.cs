/*
 * Byte work order states; New is 0, and the numbering skips 4 before Produced at 5.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum WorkOrderStatus : byte
    {
        New = 0,
        Open = 1,
        Complete = 2,
        WorkOrderRequest = 3,
        Produced = 5
    }
}
