/*
 * Outcome of a print attempt: success, a failed connection, or anything else.
 */
namespace Retread.Mobility.Labels.Models
{
    public enum PrinterErrorCode
    {
        Success,
        ConnectionFailed,
        Unknown
    }
}
