/*
 * Two sizes a barcode label can be printed at: small or large.
 */
namespace Retread.Mobility.Labels.Models
{
    public enum BarcodeLabelSize
    {
        Small,
        Large
    }
}
