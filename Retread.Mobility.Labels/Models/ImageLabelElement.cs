namespace Retread.Mobility.Labels.Models
{
    /// <summary>
    /// A bitmap placed at X, Y: Value is its hex data, ByteCount bytes in rows of BytesPerRow.
    /// </summary>
    public class ImageLabelElement : ILabelElement
    {
        public double X { get; set; }
        public double Y { get; set; }
        public string Value { get; set; }
        public int ByteCount { get; set; }
        public int BytesPerRow { get; set; }

        public ImageLabelElement(double x, double y, (string HexData, int BytesPerRow) image)
        {
            X = x;
            Y = y;
            Value = image.HexData;
            ByteCount = image.HexData.Length / 2;
            BytesPerRow = image.BytesPerRow;
        }
    }
}
