/*
 * Builds a work-order label as three identical blocks stacked down a three-by-six label, and turns
 * down every casing detail. CreateLabel copies the margins from the settings and collects the
 * elements from GenerateLabelBody into a list.
 */
using Retread.Mobility.Labels.Models;
using System.Collections.Generic;
using System.Linq;

namespace Retread.Mobility.Labels.Services
{
    public class WorkOrderLabelFormatService : LabelFormatService
    {
        public override int Priority => 1;

        public override bool CanFormatLabel(CasingDetail detail, LabelSettings settings) => false;

        /// <summary>
        /// Only three-by-six settings, together with a detail whose IsWorkOrderLabel is set,
        /// qualify.
        /// </summary>
        public override bool CanFormatLabel(WorkOrderDetail detail, LabelSettings settings) => settings.Format == LabelFormat.ThreeBySix && detail.IsWorkOrderLabel;

        public override Label CreateLabel(WorkOrderDetail detail, LabelSettings settings)
        {
            return new Label
            {
                MarginX = settings.MarginX,
                MarginY = settings.MarginY,
                LabelElements = GenerateLabelBody(detail, settings).ToList()
            };
        }

        private IEnumerable<ILabelElement> GenerateLabelBody(WorkOrderDetail detail, LabelSettings settings)
        {
            var labelElements = new List<ILabelElement>();
            var labelDeltaY = 50;
            var yStart = 0;

            // Each pass moves its block down by 50: i = 0, 1 and 2 give a top Y of 0, 50 and 100.
            // Within a block the barcode sits at +8, the number at +20, the location at +28 and
            // the reference at +36.
            for (var i = 0; i < 3; i++)
            {
                var currentY = yStart + (i * labelDeltaY);

                labelElements.Add(new TextLabelElement(x: 0, y: currentY, value: detail.BillingShop, fontSize: TextLabelFontSize.Regular, alignment: TextLabelAlignment.Center));
                labelElements.Add(new BarcodeLabelElement(currentY + 8, detail.WorkOrderNumber, BarcodeLabelSize.Small));
                labelElements.Add(new TextLabelElement(x: 0, y: currentY + 20, value: detail.WorkOrderNumber, fontSize: TextLabelFontSize.Regular, alignment: TextLabelAlignment.Center));
                labelElements.Add(new TextLabelElement(x: 0, y: currentY + 28, value: detail.AccountLocation, fontSize: TextLabelFontSize.Regular, alignment: TextLabelAlignment.Center));
                // A blank or whitespace reference is left out of every block, which leaves a gap
                // at +36 rather than moving anything up.
                if (!string.IsNullOrWhiteSpace(detail.CustomerReferenceNumber))
                {
                    labelElements.Add(new TextLabelElement(x: 0, y: currentY + 36, value: "REF: " + detail.CustomerReferenceNumber, fontSize: TextLabelFontSize.Regular, alignment: TextLabelAlignment.Center));
                }
            }

            return labelElements;
        }
    }
}
