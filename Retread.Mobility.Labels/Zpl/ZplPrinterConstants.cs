/*
 * Holds the millimetre dimensions, font sizes, barcode sizing and character-width adjustments that
 * ZplPrinterHelper uses to place fields and estimate text length. It also holds the dot density
 * that turns millimetres into printer dots.
 */
namespace Retread.Mobility.Labels.Zpl
{
    public static class ZplPrinterConstants
    {
        public const double LabelTotalWidthMm = 76.2;

        public const double LabelDefaultMarginX = 4;

        public const double LabelDefaultMarginY = 8;

        /// <summary>
        /// This is the 76.2 mm width less the 4 mm default X margin on each side; it is the default
        /// field-block width and the span that barcodes are centred in.
        /// </summary>
        public const double LabelPrintAreaMm = 68.2;

        /// <summary>
        /// Half the print area, used as the width for column text.
        /// </summary>
        public const double ColumnPrintAreaMm = 34.1;

        /// <summary>
        /// In CalculateFieldLength each of these characters takes 2 mm off the length estimate, and
        /// each short digit takes 0.8 mm.
        /// </summary>
        public static char[] SmallestChars => smallestChars;

        public static char[] ShortNumbers => shortNumbers;

        private static readonly char[] smallestChars = {
            'I', '\'', '1', ':', ',', 'l'
        };

        private static readonly char[] shortNumbers = {
            '0', '2', '3', '4', '5', '6', '7', '8', '9'
        };

        public const double ApproxMmPerCharacter = 2.5;

        /// <summary>
        /// Every millimetre value is multiplied by 8 to get dots, so the 9 mm small barcode height
        /// becomes 72 dots.
        /// </summary>
        public const int DotsPerMm = 8;

        public const int LargeFontSizeCharacterCountBreakpoint = 21;

        public const int ExtraLargeFontSizeCharacterCountBreakpoint = 10;

        /// <summary>
        /// Font sizes are in millimetres; GetText converts them to ^A0 dots, so Regular at 5.5 by
        /// 4.25 mm becomes 44 by 34.
        /// </summary>
        public const double SmallFontHeight = 4;

        public const double SmallFontWidth = 3.5;

        public const double RegularFontHeight = 5.5;

        public const double RegularFontWidth = 4.25;

        public const double LargeFontHeight = 7.5;

        public const double LargeFontWidth = 4.85;

        public const double LargeCondensedFontHeight = 7.5;

        public const double LargeCondensedFontWidth = 4;

        public const double VeryLargeFontHeight = 11;

        public const double VeryLargeFontWidth = 6.125;

        public const double ExtraLargeFontHeight = 13.125;

        public const double ExtraLargeFontWidth = 10.5;

        public const double ExtraLargeCondensedFontHeight = 13.125;

        public const double ExtraLargeCondensedFontWidth = 8;

        public const double HeroFontHeight = 20;

        public const double HeroFontWidth = 20;

        public const char LeftAligned = 'L';

        public const char CenterAligned = 'C';

        public const char RightAligned = 'R';

        /// <summary>
        /// Module widths are in dots and also choose the length constants in
        /// CalculateBarcodeLength; module heights are in millimetres.
        /// </summary>
        public const int SmallBarcodeModuleWidth = 2;

        public const int SmallBarcodeModuleHeight = 9;

        public const int LargeBarcodeModuleWidth = 3;

        public const int LargeBarcodeModuleHeight = 12;

        public const int MinLargeBarcodeLengthMm = 16;

        public const int MinSmallBarcodeLengthMm = 10;

        public const double LargeBarcodeMmIncrement = 4.4;

        public const double SmallBarcodeMmIncrement = 3;

        /// <summary>
        /// The ^FH hex escape for a tilde, used for the truncation marker.
        /// </summary>
        public const string TildeHexCode = "_7E";

        public const double SmallestCharsSubtractLengthMm = 1.1;

        public const double ShortNumbersSubtractLengthMm = 0.5;

        public const double PeriodSubtractLengthMm = 0.4500000000000002;

        public const double SpaceSubtractLengthMm = 1.5;
    }
}
