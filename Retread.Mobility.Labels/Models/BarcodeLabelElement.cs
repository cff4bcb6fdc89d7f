/*
 * Holds the position and content of one barcode on a label; the constructor takes Y first and
 * defaults X to 0, Size to Small and MinimumLeftOrigin to null.
 */
namespace Retread.Mobility.Labels.Models
{
    public class BarcodeLabelElement : ILabelElement
    {
        public double X { get; set; }
        public double Y { get; set; }
        public string Value { get; set; }
        public BarcodeLabelSize Size { get; set; }
        public double? MinimumLeftOrigin { get; set; }

        public BarcodeLabelElement(double y, string value, BarcodeLabelSize size = BarcodeLabelSize.Small, double? minimumLeftOrigin = null, double x = 0)
        {
            X = x;
            Y = y;
            Value = value;
            Size = size;
            MinimumLeftOrigin = minimumLeftOrigin;
        }
    }
}
