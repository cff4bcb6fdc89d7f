/*
 * Byte checkpoint actions; the numbering skips 4, so ResetCasing is 5.
 */
namespace Retread.Mobile.Api.Models.Constants
{
    public enum ServiceCheckpointType : byte
    {
        Pass = 1,
        Fail = 2,
        SendToPlant = 3,
        ResetCasing = 5,
    }
}
