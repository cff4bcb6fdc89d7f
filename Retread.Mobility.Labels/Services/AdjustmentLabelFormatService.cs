/*
 * Builds the 3x6 finished-goods label for USA adjustment casings and declines every work-order
 * detail. CreateLabel copies the margins from the settings and joins, in order, the inherited
 * header section, the shared JALVIRIA elements and this class's body, so the body's elements print
 * after the shared ones. The body places fields by millimetre coordinates, which the ZPL helper
 * turns into dots at 8 per mm.
 */
using System.Collections.Generic;
using System.Linq;
using Retread.Mobility.Labels.Constants;
using Retread.Mobility.Labels.Models;

namespace Retread.Mobility.Labels.Services
{
    public class AdjustmentLabelFormatService : LabelFormatService
    {
        public override int Priority => 3;

        /// <summary>
        /// All three conditions must hold: an adjustment casing, the USA region and the 3x6 format.
        /// </summary>
        public override bool CanFormatLabel(CasingDetail detail, LabelSettings settings)
        {
            return detail.IsAdjustment
                && settings.LabelRegion == LabelRegion.USA
                && settings.Format == LabelFormat.ThreeBySix;
        }

        public override bool CanFormatLabel(WorkOrderDetail detail, LabelSettings settings) => false;

        public override Label CreateLabel(CasingDetail detail, LabelSettings settings)
        {
            return new Label
            {
                MarginX = settings.MarginX,
                MarginY = settings.MarginY,
                LabelElements = GenerateFinishedGoodsLabelHeaderSection(detail, settings)
                    .Concat(GenerateCommonJALVIRIAFinishedGoodsLabelElements(detail, settings))
                    .Concat(GenerateFinishedGoodsAdjustmentLabelBody(detail, settings))
                    .ToList()
            };
        }

        private IEnumerable<ILabelElement> GenerateFinishedGoodsAdjustmentLabelBody(CasingDetail detail, LabelSettings settings)
        {
            var labelElements = new List<ILabelElement>
            {
                new TextLabelElement(0, 76, detail.TreadAppliedPattern, TextLabelFontSize.Regular),
                new TextLabelElement(0, 83, detail.TreadAppliedWidth, TextLabelFontSize.Regular),
            };

            // The tag shares row 83 with the tread width but is right-aligned, and it prints only
            // when it has non-whitespace text.
            if (!string.IsNullOrWhiteSpace(detail.Tag))
            {
                labelElements.Add(new TextLabelElement(0, 83, $"TAG: {detail.Tag}", TextLabelFontSize.Regular, alignment: TextLabelAlignment.Right));
            }

            // A null reason becomes empty text; with two lines the ZPL field block can wrap the
            // small-font reason instead of keeping it on one line.
            labelElements.Add(new TextLabelElement(0, 112, detail.AdjustmentReason ?? string.Empty, TextLabelFontSize.Small, lines: 2));
            labelElements.Add(new TextLabelElement(0, 126, detail.ItemCode, TextLabelFontSize.ExtraLarge));
            // The barcode is centred in the print area, but its origin is raised to at least 30
            // mm, the x where the barcode number below it starts, which keeps it right of the item
            // code on the same row.
            labelElements.Add(new BarcodeLabelElement(126, detail.BarcodeNumber, minimumLeftOrigin: 30));
            labelElements.Add(new TextLabelElement(30, 136, detail.BarcodeNumber ?? string.Empty, TextLabelFontSize.Regular));
            labelElements.Add(new TextLabelElement(0, 136, detail.RetreadDOT, TextLabelFontSize.Regular, alignment: TextLabelAlignment.Right));

            return labelElements;
        }
    }
}
