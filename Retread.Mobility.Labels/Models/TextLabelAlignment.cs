/*
 * Horizontal alignment of label text: left, center or right.
 */
namespace Retread.Mobility.Labels.Models
{
    public enum TextLabelAlignment
    {
        Left,
        Center,
        Right
    }
}
