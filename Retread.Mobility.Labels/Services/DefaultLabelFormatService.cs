/*
 * Formats the default-region 3x6 finished-goods label for a casing and declines every work order.
 * CreateLabel joins three parts into one element list, in this order: the header section, the
 * shared finished-goods elements and this class's body. It also applies the settings margins. The
 * body puts left and right aligned texts on shared rows and ends with the barcode and its caption.
 */
using System.Collections.Generic;
using System.Linq;
using Retread.Mobility.Labels.Models;

namespace Retread.Mobility.Labels.Services
{
    public class DefaultLabelFormatService : LabelFormatService
    {
        public override int Priority => 4;

        /// <summary>
        /// Only the region and format decide; the casing detail is not inspected, so any casing
        /// matches when both hold.
        /// </summary>
        public override bool CanFormatLabel(CasingDetail detail, LabelSettings settings)
        {
            return settings.LabelRegion == LabelRegion.Default && settings.Format == LabelFormat.ThreeBySix;
        }

        public override bool CanFormatLabel(WorkOrderDetail detail, LabelSettings settings)
        {
            return false;
        }

        public override Label CreateLabel(CasingDetail detail, LabelSettings settings)
        {
            return new Label()
            {
                MarginX = settings.MarginX,
                MarginY = settings.MarginY,
                LabelElements = GenerateFinishedGoodsLabelHeaderSection(detail, settings)
                    .Concat(GenerateCommonJALVIRIAFinishedGoodsLabelElements(detail, settings))
                    .Concat(GenerateLabelBody(detail, settings)).ToList()
            };
        }

        public override Label CreateLabel(WorkOrderDetail detail, LabelSettings settings)
        {
            return null;
        }

        private IEnumerable<ILabelElement> GenerateLabelBody(CasingDetail detail, LabelSettings settings)
        {
            var elements = new List<ILabelElement>()
            {
                new TextLabelElement(0, 76, detail.TreadAppliedPattern, TextLabelFontSize.Regular, null,
                    TextLabelAlignment.Left)
            };

            // Both the setting and a value are needed; without the HasValue check a null diameter
            // would print as "DIAM: " with nothing after it.
            if (settings.ShowBuffedDiameter)
            {
                if (detail.CasingDiameter.HasValue)
                {
                    elements.Add(new TextLabelElement(0, 76, $"DIAM: {detail.CasingDiameter}", TextLabelFontSize.Regular,
                        null, TextLabelAlignment.Right));
                }
            }

            elements.Add(new TextLabelElement(0, 83, detail.TreadAppliedWidth, TextLabelFontSize.Regular, null,
                TextLabelAlignment.Left));

            if (!string.IsNullOrWhiteSpace(detail.Tag)) elements.Add(new TextLabelElement(12, 83, "TAG: " + detail.Tag, TextLabelFontSize.Regular, null, TextLabelAlignment.Left));

            if (!string.IsNullOrWhiteSpace(detail.CasingGrade))
            {
                // Keeps at most four characters: "ABCDEF" becomes "ABCD", while "AB" is used
                // whole.
                var casingGrade = detail.CasingGrade.Length > 4 ? detail.CasingGrade.Substring(0, 4) : detail.CasingGrade;
                elements.Add(new TextLabelElement(0, 82.125, "GR: " + casingGrade,
                    TextLabelFontSize.SmallerVariable1, null, TextLabelAlignment.Right));
            }

            // Each repair becomes one text such as "Patch: 2", handed to the base table helper
            // with a starting y of 114.
            elements.AddRange(GenerateTextElementTable(114,
                detail.RepairList,
                x => $"{x.RepairName}: {x.Quantity}",
                settings));
            elements.Add(new BarcodeLabelElement(126, detail.BarcodeNumber));
            var barcodeCaption = detail.BarcodeNumber;
            // For barcode "12345" and code "AB" the caption is "12345 - AB". A null barcode with
            // no code falls back to an empty caption through the ?? below.
            if (!string.IsNullOrWhiteSpace(detail.FinishedGoodItemTwoOrThreePartCode))
                barcodeCaption += " - " + detail.FinishedGoodItemTwoOrThreePartCode;
            elements.Add(new TextLabelElement(0, 136, barcodeCaption ?? ""));
            elements.Add(new TextLabelElement(0, 136, detail.RetreadDOT, TextLabelFontSize.Regular, null,
                TextLabelAlignment.Right));

            return elements;
        }
    }
}
