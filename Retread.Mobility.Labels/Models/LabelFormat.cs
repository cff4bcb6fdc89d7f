/*
 * The only label format, 3 by 6, which is also the LabelSettings default.
 */
namespace Retread.Mobility.Labels.Models
{
    public enum LabelFormat
    {
        ThreeBySix
    }
}
