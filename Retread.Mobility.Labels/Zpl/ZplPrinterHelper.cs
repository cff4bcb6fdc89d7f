/*
 * Renders label elements as ZPL commands, turning millimetre positions and sizes into dots at 8
 * per mm. GetHeader and GetFooter wrap each label. GetText writes a wrapping field block in the
 * scalable A0 font, GetBarcode writes a Code 128 field centred in the print area with a minimum
 * left origin, and GetImage writes an ASCII-hex graphic field. The string-based GetText overload
 * and its wrappers fill a format string with a value. When the estimated printed length exceeds
 * the available width, they shorten the value and end it with a tilde.
 */
using System;
using System.Linq;
using System.Globalization;
using Retread.Mobility.Labels.Constants;
using Retread.Mobility.Labels.Models;

namespace Retread.Mobility.Labels.Zpl
{
    public static class ZplPrinterHelper
    {
        public static string GetHeader(double marginX, double marginY)
        {
            var marginXinDots = Convert.ToInt32(marginX * ZplPrinterConstants.DotsPerMm);
            var marginYinDots = Convert.ToInt32(marginY * ZplPrinterConstants.DotsPerMm);
            // Margins of 4 and 8 mm give ^LH32,64, which moves the label home so every later ^FO
            // is relative to the margins; ~CC^ makes the caret the command prefix and ^XA opens
            // the format.
            return $"~CC^^XA^LH{marginXinDots},{marginYinDots}";
        }

        public static string GetFooter() => "^XZ";

        static public string GetBarcode(BarcodeLabelElement labelElement)
        {
            var barcodeText = labelElement.Value;
            // X is added to the computed origin below, so it shifts the barcode rather than
            // placing it absolutely.
            var xInDots = Convert.ToInt32(labelElement.X * ZplPrinterConstants.DotsPerMm);
            var yInDots = Convert.ToInt32(labelElement.Y * ZplPrinterConstants.DotsPerMm);
            var minX = Convert.ToInt32(labelElement.MinimumLeftOrigin * ZplPrinterConstants.DotsPerMm);

            var moduleWidth = labelElement.Size == BarcodeLabelSize.Small 
                ? ZplPrinterConstants.SmallBarcodeModuleWidth 
                : ZplPrinterConstants.LargeBarcodeModuleWidth;

            var moduleHeight = Convert.ToInt32((labelElement.Size == BarcodeLabelSize.Small
                ? ZplPrinterConstants.SmallBarcodeModuleHeight
                : ZplPrinterConstants.LargeBarcodeModuleHeight) * ZplPrinterConstants.DotsPerMm);

            // For 12 characters at module width 3: 16 + 4.4 × 11 = 64.4 mm, (68.2 - 64.4) / 2 =
            // 1.9 mm, 15 dots; at width 2: 10 + 3 × 11 = 43 mm, 12.6 mm, 101 dots.
            var leftOriginInDots = Convert.ToInt32(CalculatedLeftFieldOrigin(CalculateBarcodeLength(moduleWidth, barcodeText.Length)) * ZplPrinterConstants.DotsPerMm);
            
            //If the barcode really is centered properly, leftOriginInDots will be LESS than minX and we should use minX instead
            if (leftOriginInDots < minX)
            {
                leftOriginInDots = minX;
            }

            // ^BY takes the module width, the ratio and the bar height; ^BC draws Code 128 with no
            // interpretation line, so the digits appear only if a text element prints them.
            return $"^FO{leftOriginInDots + xInDots},{yInDots}^BY{moduleWidth},{moduleWidth}.0,{moduleHeight}^BCN,{moduleHeight},N,N,N,N^FD{barcodeText}^FS";
        }

        static public double CalculateBarcodeLength(int moduleWidth, int characterCount)
        {
            // Any module width other than 2 uses the large constants.
            if (moduleWidth == ZplPrinterConstants.SmallBarcodeModuleWidth)
            {
                // An empty value gives characterCount 0, so the length drops below the minimum: 10
                // - 3 = 7 mm.
                return ZplPrinterConstants.MinSmallBarcodeLengthMm + (ZplPrinterConstants.SmallBarcodeMmIncrement * (characterCount - 1));
            }

            return ZplPrinterConstants.MinLargeBarcodeLengthMm + (ZplPrinterConstants.LargeBarcodeMmIncrement * (characterCount - 1));
        }

        // fieldlength is the length of the barcode
        static public double CalculatedLeftFieldOrigin(double fieldLengthMm)
        {
            // A field wider than 68.2 mm clamps to 0 instead of starting left of the label home.
            var leftOriginMm = ((ZplPrinterConstants.LabelPrintAreaMm - fieldLengthMm) / 2);
                    
            return leftOriginMm < 0 ? 0 : leftOriginMm;
        }

        // for text fields, can have multiple lines
        static public string GetText(TextLabelElement labelElement)
        {
            // Positions stay as fractional dots written with the invariant culture, so the decimal
            // separator is always a period.
            string xInDots = (labelElement.X * ZplPrinterConstants.DotsPerMm).ToInvariantString();
            string yInDots = (labelElement.Y * ZplPrinterConstants.DotsPerMm).ToInvariantString();
            var fontHeightDots = Convert.ToInt32(CalculateFontHeight(labelElement.FontSize) * ZplPrinterConstants.DotsPerMm);
            var fontWidthDots = Convert.ToInt32(CalculateFontWidth(labelElement.FontSize) * ZplPrinterConstants.DotsPerMm);
            var alignment = CalculateFieldBlockAlignment(labelElement.Alignment);
            // No AvailableWidth means the full print area, 68.2 × 8 = 545.6 dots.
            var widthInDots = ((labelElement.AvailableWidth ?? ZplPrinterConstants.LabelPrintAreaMm) * ZplPrinterConstants.DotsPerMm).ToInvariantString();
            // The fifth ^FB value is 609.6 dots (76.2 mm × 8) for single-line fields and 0 when
            // Lines is above 1.
            var lineMinWidthInDots = (labelElement.Lines > 1 ? 0d : ZplPrinterConstants.LabelTotalWidthMm * ZplPrinterConstants.DotsPerMm).ToInvariantString();

            // Null or whitespace-only values print as an empty field.
            var fieldValue = !string.IsNullOrWhiteSpace(labelElement.Value)
                ? labelElement.Value
                : string.Empty;

            // Only longer values are cut, and trailing spaces are then trimmed: a limit of 5 on
            // "ABCD EFG" takes "ABCD " and prints "ABCD".
            if(labelElement.CharacterLimit.HasValue)
            {
                if(fieldValue.Length > labelElement.CharacterLimit.Value)
                {
                    fieldValue = fieldValue.Substring(0, labelElement.CharacterLimit.Value).Trim();
                }
            }

            // ^FH is always present here, so an underscore in the value is sent as its hex escape;
            // the block allows 4 dots of extra line spacing.
            fieldValue = fieldValue.Replace("_", "_5F");
            return $"^FO{xInDots},{yInDots}^FB{widthInDots},{labelElement.Lines},{4},{alignment},{lineMinWidthInDots}^A0N,{fontHeightDots},{fontWidthDots}^FH^FD{fieldValue}^FS";
        }

        static public string GetImage(ImageLabelElement labelElement)
        {
            string xInDots = (labelElement.X * ZplPrinterConstants.DotsPerMm).ToInvariantString();
            string yInDots = (labelElement.Y * ZplPrinterConstants.DotsPerMm).ToInvariantString();
            var byteCount = labelElement.ByteCount;
            var bytesPerRow = labelElement.BytesPerRow;
            var encodedData = labelElement.Value;

            // A missing payload or a zero count returns an empty string, so the element adds no
            // command and nothing prints.
            if (string.IsNullOrWhiteSpace(encodedData) || labelElement.ByteCount == 0 || labelElement.BytesPerRow == 0)
            {
                return string.Empty;
            }

            // The byte count fills both the total-bytes slot and the field-count slot of ^GFA.
            return $"^FO{xInDots},{yInDots}^GFA,{byteCount},{byteCount},{bytesPerRow},{encodedData}^FS";
        }

        /// <summary>
        /// lineStringFormat is a composite format with {0} for the value; when truncation happens
        /// it must contain "^FD", since ^FH is inserted at that index. Blank values return empty
        /// text without any formatting.
        /// </summary>
        static public string GetText(string lineStringFormat, int fontSize, string fieldValue, double widthAvailable)
        {
            if (string.IsNullOrWhiteSpace(fieldValue))
            {
                return string.Empty;
            }

            var fieldLength = CalculateFieldLength(fontSize, fieldValue);
            // widthAvailable is cast to int, so the full area 68.2 compares as 68, and a 68.1 mm
            // estimate passes untruncated.
            if (fieldLength > (int)widthAvailable) // not sure why, but at the boundry condition, the printer can stil print things
            {
                // After the tilde is added, the next lines insert ^FH and escape underscores
                // before tildes; in the reverse order the underscore of _7E would itself become
                // _5F.
                TruncateFieldValueWithTilde(fontSize, widthAvailable, ref fieldValue, ref fieldLength);
                // Now we need to allow interpretation of the hex tilde code
                lineStringFormat = lineStringFormat.Insert(lineStringFormat.IndexOf("^FD"), "^FH");
                // Interupted by the HEX conversion this is why we stop here
                fieldValue = fieldValue.Replace("_", "_5F").Replace("~", ZplPrinterConstants.TildeHexCode);
            }
            return string.Format(lineStringFormat, fieldValue);
        }

        static public string GetCenteredText(string lineStringFormat, int fontSize, string fieldValue, int leftOriginOffsetDots = 0)
        {
            // Same as GetText with the full 68.2 mm print area as the width.
            return GetText(lineStringFormat, fontSize, fieldValue, ZplPrinterConstants.LabelPrintAreaMm);
        }

        static public string GetColumnText(string lineStringFormat, int fontSize, string fieldValue)
        {
            // Uses the 34.1 mm column width, which is half the print area.
            return GetText(lineStringFormat, fontSize, fieldValue, ZplPrinterConstants.ColumnPrintAreaMm);
        }

        /// <summary>
        /// Appends the tilde, then drops the character just before it until the estimate falls
        /// under printArea - 1 mm or only one character plus the tilde is left. At fontSize 30 (3
        /// mm per letter) and area 34.1, "ABCDEFGHIJKLMN" at 42 mm loses N through K, leaving
        /// "ABCDEFGHIJ~" at 33 mm. The first check still uses the length measured before the tilde
        /// was added.
        /// </summary>
        static public void TruncateFieldValueWithTilde(int fontSize, double printArea, ref string fieldValue, ref double fieldLengthMm)
        {
            fieldValue += "~";
            while (fieldLengthMm >= (printArea - 1) && fieldValue.Length > (1 + "~".Length))
            {
                fieldValue = fieldValue.Remove(fieldValue.Length - (1 + "~".Length), 1);
                fieldLengthMm = CalculateFieldLength(fontSize, fieldValue);
            }
        }

        static public double CalculateFieldLength(int fontSize, string fieldValue)
        {
            // Each character counts as 0.8 × fontSize dots, divided by 8 for mm. The estimate then
            // drops 2 mm per SmallestChars member, 0.8 mm per short digit, 1.5 mm per space and
            // about 0.45 mm per period. At fontSize 30, "1 23" gives 4 × 24 / 8 = 12, then 12 - 2
            // - 1.6 - 1.5 = 6.9 mm; a lone "1" at fontSize 10 comes out negative.
            var approxCharacterWidthDots = 0.8 * fontSize;
            return (((fieldValue.Length * approxCharacterWidthDots) / ZplPrinterConstants.DotsPerMm) 
                - (fieldValue.Count(f => ZplPrinterConstants.SmallestChars.Contains(f)) * 2) 
                - (fieldValue.Count(f => ZplPrinterConstants.ShortNumbers.Contains(f)) * 0.8)
                - (fieldValue.Count(f => f == ' ') * ZplPrinterConstants.SpaceSubtractLengthMm)
                - (fieldValue.Count(f => f == '.') * ZplPrinterConstants.PeriodSubtractLengthMm));
        }

        static public double CalculateFontHeight(TextLabelFontSize fontSize)
        {
            // Each size maps to a height in millimetres; an undefined enum value throws.
            switch (fontSize)
            {
                case TextLabelFontSize.Small:
                    return ZplPrinterConstants.SmallFontHeight;
                case TextLabelFontSize.Regular:
                    return ZplPrinterConstants.RegularFontHeight;
                case TextLabelFontSize.Large:
                    return ZplPrinterConstants.LargeFontHeight;
                case TextLabelFontSize.LargeCondensed:
                    return ZplPrinterConstants.LargeCondensedFontHeight;
                case TextLabelFontSize.VeryLarge:
                    return ZplPrinterConstants.VeryLargeFontHeight;
                case TextLabelFontSize.ExtraLarge:
                    return ZplPrinterConstants.ExtraLargeFontHeight;
                case TextLabelFontSize.ExtraLargeCondensed:
                    return ZplPrinterConstants.ExtraLargeCondensedFontHeight;
                case TextLabelFontSize.Hero:
                    return ZplPrinterConstants.HeroFontHeight;
                default:
                    throw new NotSupportedException();
            }
        }

        static public double CalculateFontWidth(TextLabelFontSize fontSize)
        {
            switch (fontSize)
            {
                case TextLabelFontSize.Small:
                    return ZplPrinterConstants.SmallFontWidth;
                case TextLabelFontSize.Regular:
                    return ZplPrinterConstants.RegularFontWidth;
                case TextLabelFontSize.Large:
                    return ZplPrinterConstants.LargeFontWidth;
                case TextLabelFontSize.LargeCondensed:
                    return ZplPrinterConstants.LargeCondensedFontWidth;
                case TextLabelFontSize.VeryLarge:
                    return ZplPrinterConstants.VeryLargeFontWidth;
                case TextLabelFontSize.ExtraLarge:
                    return ZplPrinterConstants.ExtraLargeFontWidth;
                case TextLabelFontSize.ExtraLargeCondensed:
                    return ZplPrinterConstants.ExtraLargeCondensedFontWidth;
                case TextLabelFontSize.Hero:
                    return ZplPrinterConstants.HeroFontWidth;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Maps to the L, C or R justification letter of ^FB; other values throw.
        /// </summary>
        static public char CalculateFieldBlockAlignment(TextLabelAlignment alignment)
        {
            switch (alignment)
            {
                case TextLabelAlignment.Left:
                    return ZplPrinterConstants.LeftAligned;
                case TextLabelAlignment.Center:
                    return ZplPrinterConstants.CenterAligned;
                case TextLabelAlignment.Right:
                    return ZplPrinterConstants.RightAligned;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Keeps the period as the decimal separator in ZPL numbers under any current culture.
        /// </summary>
        private static string ToInvariantString(this double value) => value.ToString(CultureInfo.InvariantCulture);
    }
}
