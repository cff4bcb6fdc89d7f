/*
 * Builds the three-by-six inbound label for a repair-only casing, reusing the inherited
 * finished-goods header and common sections and adding a repair body in Regular-size text. The
 * body prints either USE-AS-IS or a table of the casing's repairs built by the inherited
 * GenerateTextElementTable. It then adds the barcode and its number with an RPO suffix, and
 * work-order details are never accepted.
 */
using Retread.Mobility.Labels.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Retread.Mobility.Labels.Services
{
    public class RepairLabelFormatService : LabelFormatService
    {
        /// <summary>
        /// Priority is 3, the highest value among the three services here.
        /// </summary>
        public override int Priority => 3;

        public override bool CanFormatLabel(CasingDetail detail, LabelSettings settings)
        {
            // A repair-only casing with PrintNRT set that is not service-only also satisfies the
            // NRT service's check.
            return detail.IsRepairOnly && settings.LabelRegion == LabelRegion.Inbound &&
                   settings.Format == LabelFormat.ThreeBySix;
        }

        public override bool CanFormatLabel(WorkOrderDetail detail, LabelSettings settings)
        {
            return false;
        }

        /// <summary>
        /// Same section order as the NRT label, with the repair body in place of the NRT body.
        /// </summary>
        public override Label CreateLabel(CasingDetail detail, LabelSettings settings)
        {
            return new Label()
            {
                MarginX = settings.MarginX,
                MarginY = settings.MarginY,
                LabelElements = GenerateFinishedGoodsLabelHeaderSection(detail, settings)
                                .Concat(GenerateCommonJALVIRIAFinishedGoodsLabelElements(detail, settings))
                                .Concat(GenerateFinishedGoodsRepairLabelBody(detail, settings))
                                .ToList()
            };
        }

        public override Label CreateLabel(WorkOrderDetail detail, LabelSettings settings)
        {
            throw new NotImplementedException();
        }

        private IEnumerable<ILabelElement> GenerateFinishedGoodsRepairLabelBody(CasingDetail detail, LabelSettings settings)
        {
            var individualLabelElements = new List<ILabelElement>();

            // Row 76 holds the fixed caption on the left and the remaining depth on the right; row
            // 83 holds the brand pattern and tag the same way.
            individualLabelElements.Add(new TextLabelElement(0, 76, "REPAIR ONLY", TextLabelFontSize.Regular));

            if (!string.IsNullOrEmpty(detail.RemainingTreadDepth))
            {
                individualLabelElements.Add(new TextLabelElement(0, 76, $"REM: {detail.RemainingTreadDepth}/32", TextLabelFontSize.Regular, alignment: TextLabelAlignment.Right));
            }

            individualLabelElements.Add(new TextLabelElement(0, 83, detail.CasingBrandPattern, TextLabelFontSize.Regular));

            if (!string.IsNullOrWhiteSpace(detail.Tag))
            {
                individualLabelElements.Add(new TextLabelElement(0, 83, $"TAG: { detail.Tag}", TextLabelFontSize.Regular, alignment: TextLabelAlignment.Right));
            }

            // Use-as-is casings get the caption instead of the repair table, so RepairList is not
            // read in that case.
            if (detail.IsUseAsIs)
            {
                individualLabelElements.Add(new TextLabelElement(0, 115, "USE-AS-IS", TextLabelFontSize.Large));
            }
            else
            {

                // Each repair renders as "Name: Quantity", so a repair named X with quantity 2
                // becomes "X: 2"; the call passes a print limit of 4 in 2 columns at y 114.
                individualLabelElements.AddRange(GenerateTextElementTable(
                    y: 114,
                    itemList: detail.RepairList,
                    textElementExpression: x => $"{x.RepairName}: {x.Quantity}",
                    settings: settings,
                    printLimit: 4,
                    columns: 2,
                    fontSize: TextLabelFontSize.Small,
                    5
                ));
            }

            individualLabelElements.Add(new BarcodeLabelElement(y: 126, value: detail.BarcodeNumber, size: BarcodeLabelSize.Small));

            // String concatenation turns a null barcode number into just " - RPO", and "12345"
            // gives "12345 - RPO"; it is centered on the same row as the right-aligned RetreadDOT.
            individualLabelElements.Add(new TextLabelElement(0, 136, detail.BarcodeNumber + " - RPO", TextLabelFontSize.Regular, alignment: TextLabelAlignment.Center));

            individualLabelElements.Add(new TextLabelElement(0, 136, detail.RetreadDOT, TextLabelFontSize.Regular, alignment: TextLabelAlignment.Right));

            return individualLabelElements;
        }
    }
}
