namespace Retread.Mobility.Labels.Models
{
    /// <summary>
    /// A text block across AvailableWidth millimetres (the print area when null), of Lines lines,
    /// cut to CharacterLimit characters when set.
    /// </summary>
    public class TextLabelElement : ILabelElement
    {
        public double X { get; set; }
        public double Y { get; set; }
        public string Value { get; set; }
        public TextLabelFontSize FontSize { get; set; }
        public double? AvailableWidth { get; set; }
        public TextLabelAlignment Alignment { get; set; }
        public int? CharacterLimit { get; set; }
        public int Lines { get; set; }

        /// <summary>
        /// The layouts name the character limit maxLength, lineWidth or fieldLength, and the line
        /// count lines, rowNumber, lineNumber, lineSpacing or lowerLeftYOrigin.
        /// </summary>
        public TextLabelElement(double x, double y, string value, TextLabelFontSize fontSize = TextLabelFontSize.Regular,
            double? availableWidth = null, TextLabelAlignment alignment = TextLabelAlignment.Left,
            int? maxLength = null, int? rowNumber = null, int? lines = null, int? lineNumber = null, int? lineSpacing = null,
            int? lineWidth = null, int? fieldLength = null, int? lowerLeftYOrigin = null)
        {
            X = x;
            Y = y;
            Value = value;
            FontSize = fontSize;
            AvailableWidth = availableWidth;
            Alignment = alignment;
            CharacterLimit = maxLength ?? lineWidth ?? fieldLength;
            Lines = lines ?? rowNumber ?? lineNumber ?? lineSpacing ?? lowerLeftYOrigin ?? 1;
        }
    }
}
