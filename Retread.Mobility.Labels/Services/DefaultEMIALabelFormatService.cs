/*
 * Builds the 3x6 finished-goods label for any casing whenever the region is EMIA, whether or not
 * it is an adjustment, and never for work orders. The label joins the inherited header, the shared
 * EMIA elements and a body of stacked text rows. The body also holds a centred barcode with its
 * number, optional DOT, Alpine image and M+S marks, and a repair table.
 */
using Retread.Mobility.Labels.Constants;
using Retread.Mobility.Labels.Models;
using Retread.Mobility.Labels.Zpl;
using System.Collections.Generic;
using System.Linq;

namespace Retread.Mobility.Labels.Services
{
    public class DefaultEMIALabelFormatService : LabelFormatService
    {
        public override int Priority => 4;

        public override bool CanFormatLabel(CasingDetail detail, LabelSettings settings)
        {
            return settings.LabelRegion == LabelRegion.EMIA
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
                    .Concat(GenerateCommonEMIAFinishedGoodsLabelElements(detail, settings))
                    .Concat(GenerateLabelBody(detail, settings))
                    .ToList()
            };
        }

        private IEnumerable<ILabelElement> GenerateLabelBody(CasingDetail detail, LabelSettings settings)
        {
            // Rows step down 7 mm from y 76 to y 104; pattern and width share one line joined by "
            // - ", and the barcode number is centred under the barcode.
            var labelElements = new List<ILabelElement>
            {
                new TextLabelElement(0, 76, detail.CasingBrandName, TextLabelFontSize.Regular),
                new TextLabelElement(0, 83, $"{detail.TreadAppliedPattern} - {detail.TreadAppliedWidth}", TextLabelFontSize.Regular),
                new TextLabelElement(0, 90, detail.SpeedLoadIndex, TextLabelFontSize.Regular),
                new TextLabelElement(0, 97, detail.SerialNumber, TextLabelFontSize.Regular),
                new TextLabelElement(0, 104, detail.StageDateString, TextLabelFontSize.Regular),
                new BarcodeLabelElement(126, detail.BarcodeNumber),
                new TextLabelElement(0, 136, detail.BarcodeNumber, TextLabelFontSize.Regular, alignment: TextLabelAlignment.Center),
            };

            // The DOT text is right-aligned on the brand row; only null or empty values are
            // skipped, so a whitespace DOT still prints "DOT: ".
            if (!string.IsNullOrEmpty(detail.DOT))
            {
                labelElements.Add(new TextLabelElement(0, 76, $"DOT: {detail.DOT}", TextLabelFontSize.Regular, alignment: TextLabelAlignment.Right));
            }

            if (detail.IsAlpineMarking)
            {
                labelElements.Add(new ImageLabelElement(60, 88, EncodedImages.Alpine));
            }

            if (detail.IsMSMarking)
            {
                // With the Alpine image present, the M+S field narrows by 9 mm, so right alignment
                // ends it at 68.2 - 9 = 59.2 mm, just left of the image drawn at x 60.
                var alpineImageAllowanceMm = detail.IsAlpineMarking ? 9 : 0;
                labelElements.Add(new TextLabelElement(0, 90, "M+S", TextLabelFontSize.Regular, ZplPrinterConstants.LabelPrintAreaMm - alpineImageAllowanceMm, alignment: TextLabelAlignment.Right));
            }

            // Each repair becomes "name: quantity" text in small font starting at y 114; 4, 2 and
            // 5 are the table arguments passed to the inherited GenerateTextElementTable.
            labelElements.AddRange(GenerateTextElementTable(114, detail.RepairList, x => $"{x.RepairName}: {x.Quantity}", settings, 4, 2, TextLabelFontSize.Small, 5d));

            return labelElements;
        }
    }
}
