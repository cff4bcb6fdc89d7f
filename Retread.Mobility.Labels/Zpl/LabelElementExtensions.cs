/*
 * Turns one label element into its ZPL command by matching its runtime type to the
 * ZplPrinterHelper method for text, barcode or image.
 */
using Retread.Mobility.Labels.Models;
using System;

namespace Retread.Mobility.Labels.Zpl
{
    public static class LabelElementExtensions
    {
        public static string ToZplPrintString(this ILabelElement element)
        {
            switch (element)
            {
                case TextLabelElement textElement:
                    return ZplPrinterHelper.GetText(textElement);
                case BarcodeLabelElement barcodeElement:
                    return ZplPrinterHelper.GetBarcode(barcodeElement);
                case ImageLabelElement imageElement:
                    return ZplPrinterHelper.GetImage(imageElement);
                default:
                    // Any other element type, and a null element, reach this default and throw.
                    throw new NotSupportedException();
            }
        }
    }
}
