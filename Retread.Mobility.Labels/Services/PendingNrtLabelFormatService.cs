/*
 * Builds the three-by-six inbound label for a casing flagged to print NRT. It stacks the inherited
 * finished-goods header and common elements above a body of its own. CanFormatLabel decides which
 * casings it accepts, and CreateLabel joins the three element sequences in order. The body method
 * places text and a barcode at fixed y positions, often putting a right-aligned value on the same
 * row as a left-aligned one. The casing's status and secondary status decide which text gets the
 * large status slot, and work-order details are never accepted.
 */
using Retread.Mobility.Labels.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Retread.Mobility.Labels.Services
{
    public class PendingNrtLabelFormatService : LabelFormatService
    {
        /// <summary>
        /// Priority is 1 here, against 2 for the pre-inspection service and 3 for the repair
        /// service.
        /// </summary>
        public override int Priority => 1;

        /// <summary>
        /// All four conditions must hold; a repair-only casing with PrintNRT set that is not
        /// service-only also passes RepairLabelFormatService's check, so both services accept it.
        /// </summary>
        public override bool CanFormatLabel(CasingDetail detail, LabelSettings settings)
        {
            return detail.PrintNRT && 
                   !detail.IsServiceOnly &&
                   settings.LabelRegion == LabelRegion.Inbound && 
                   settings.Format == LabelFormat.ThreeBySix;
        }

        /// <summary>
        /// Rejects every work order; the matching CreateLabel overload throws
        /// NotImplementedException.
        /// </summary>
        public override bool CanFormatLabel(WorkOrderDetail detail, LabelSettings settings)
        {
            return false;
        }

        /// <summary>
        /// Elements are laid out in sequence order: header section, then the common elements, then
        /// the NRT body; ToList materializes the concatenation once.
        /// </summary>
        public override Label CreateLabel(CasingDetail detail, LabelSettings settings)
        {
            return new Label()
            {
                MarginX = settings.MarginX,
                MarginY = settings.MarginY,
                LabelElements = GenerateFinishedGoodsLabelHeaderSection(detail, settings)
                                .Concat(GenerateCommonJALVIRIAFinishedGoodsLabelElements(detail, settings))
                                .Concat(GenerateFinishedGoodsNrtLabelBody(detail, settings))
                                .ToList()
            };
        }

        public override Label CreateLabel(WorkOrderDetail detail, LabelSettings settings)
        {
            throw new NotImplementedException();
        }

        private IEnumerable<ILabelElement> GenerateFinishedGoodsNrtLabelBody(CasingDetail detail, LabelSettings settings)
        {
            // Capacity 12 covers the at most 11 elements this method adds.
            List<ILabelElement> individualLabelElements = new List<ILabelElement>(12);

            // Rows 76 and 83 carry the left column: repair-only casings show a fixed caption and
            // the brand pattern, others the applied tread pattern and width.
            if (detail.IsRepairOnly)
            {
                individualLabelElements.Add(new TextLabelElement(0, 76, "REPAIR ONLY", TextLabelFontSize.Small));
                individualLabelElements.Add(new TextLabelElement(0, 83, detail.CasingBrandPattern, TextLabelFontSize.Small));
            }
            else
            {
                individualLabelElements.Add(new TextLabelElement(0, 76, detail.TreadAppliedPattern, TextLabelFontSize.Small));
                individualLabelElements.Add(new TextLabelElement(0, 83, detail.TreadAppliedWidth, TextLabelFontSize.Small));
            }

            // Right-aligned on row 76 beside the left text; this check uses IsNullOrEmpty, so a
            // whitespace-only depth still prints, and a depth of "3" gives "REM: 3/32".
            if (!string.IsNullOrEmpty(detail.RemainingTreadDepth))
            {
                individualLabelElements.Add(new TextLabelElement(0, 76, $"REM: {detail.RemainingTreadDepth}/32", TextLabelFontSize.Small, alignment: TextLabelAlignment.Right));
            }

            // Shares row 83 with the left text; blank or whitespace-only tags are skipped.
            if (!string.IsNullOrWhiteSpace(detail.Tag))
            {
                individualLabelElements.Add(new TextLabelElement(0, 83, $"TAG: {detail.Tag}", TextLabelFontSize.Small, alignment: TextLabelAlignment.Right));
            }

            individualLabelElements.Add(new TextLabelElement(0, 111, detail.ScrapReason, TextLabelFontSize.VerySmall, lineNumber: 2));

            individualLabelElements.Add(new TextLabelElement(0, 121, detail.NRTComments, TextLabelFontSize.VerySmall, maxLength: 34));

            // Null names become empty so the comparison and the ADJ- prefix below never see null.
            var status = detail.CasingStatusName ?? string.Empty;
            var subStatus = detail.CasingSecondaryStatusName ?? string.Empty;
            // The comparison ignores case, so "Pending" matches, and the text that prints keeps
            // its original casing.
            var isPending = string.Equals(subStatus, "PENDING", StringComparison.OrdinalIgnoreCase);
            var adjustmentStatus = detail.IsAdjustment ? $"ADJ-{status}" : status;

            // Define label positions and content, including font sizes
            var primaryStatusY = 126;
            var secondaryStatusY = 137;
            // Only used when the casing is not pending.
            var labelFontSize = detail.IsAdjustment ? TextLabelFontSize.ExtraLarge : TextLabelFontSize.Largest;

            var primaryStatusText = string.Empty;
            var secondaryStatusText = string.Empty;
            TextLabelFontSize primaryStatusFontSize;
            TextLabelFontSize secondaryStatusFontSize;

            // Pending swaps the slots: status "X", sub "PENDING" and adjustment on give "PENDING"
            // at VeryLarge on row 126 and "ADJ-X" at Small on row 137; not pending with sub "Y"
            // gives "X" at Largest (ExtraLarge for an adjustment) over "Y".
            if (isPending)
            {
                primaryStatusText = subStatus;
                primaryStatusFontSize = TextLabelFontSize.VeryLarge;
                secondaryStatusText = adjustmentStatus;
                secondaryStatusFontSize = TextLabelFontSize.Small;
            }
            else
            {
                primaryStatusText = adjustmentStatus;
                primaryStatusFontSize = labelFontSize;
                secondaryStatusText = subStatus;
                secondaryStatusFontSize = TextLabelFontSize.Small;
            }

            // Add the TextLabelElement for the label
            individualLabelElements.Add(new TextLabelElement
            (
                0,
                primaryStatusY,
                primaryStatusText,
                primaryStatusFontSize
            ));

            // The barcode shares row 126 with the primary status text; its last positional
            // argument is 34, the same x at which the barcode number text is printed below.
            individualLabelElements.Add(new BarcodeLabelElement(y: primaryStatusY, value: detail.BarcodeNumber, size: BarcodeLabelSize.Small, 34));

            // Add the TextLabelElement for the BC label
            individualLabelElements.Add(new TextLabelElement
            (
                0,
                secondaryStatusY,
                secondaryStatusText,
                secondaryStatusFontSize
            ));

            individualLabelElements.Add(new TextLabelElement(34, 136, detail.BarcodeNumber, TextLabelFontSize.Small));

            // Right-aligned on row 136, so it sits on the same row as the barcode number text.
            individualLabelElements.Add(new TextLabelElement(0, 136, detail.RetreadDOT, TextLabelFontSize.Small, alignment: TextLabelAlignment.Right));

            return individualLabelElements;
        }
    }
}
