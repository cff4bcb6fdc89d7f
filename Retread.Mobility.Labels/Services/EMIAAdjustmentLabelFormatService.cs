/*
 * Formats the EMIA-region 3x6 label for a casing flagged as an adjustment and declines every work
 * order. The label joins three parts, in this order: the header, the shared EMIA finished-goods
 * elements and this class's adjustment body. It takes its margins from the settings.
 */
using System.Collections.Generic;
using System.Linq;
using Retread.Mobility.Labels.Models;

namespace Retread.Mobility.Labels.Services
{
    public class EMIAAdjustmentLabelFormatService : LabelFormatService
    {
        /// <summary>
        /// Shares Priority 3 with the EMIA repair formatter, so when both match a casing, their
        /// order in the creator's array decides.
        /// </summary>
        public override int Priority => 3;

        public override bool CanFormatLabel(CasingDetail detail, LabelSettings settings)
        {
            // All three conditions must hold; a non-adjustment casing or any other region or
            // format is left to the other formatters.
            return detail.IsAdjustment && settings.LabelRegion == LabelRegion.EMIA &&
                   settings.Format == LabelFormat.ThreeBySix;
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
                    .Concat(GenerateCommonEMIAFinishedGoodsLabelElements(detail, settings))
                    .Concat(GenerateFinishedGoodsAdjustmentLabelBody(detail, settings)).ToList()
            };
        }

        public override Label CreateLabel(WorkOrderDetail detail, LabelSettings settings)
        {
            return null;
        }

        private IEnumerable<ILabelElement> GenerateFinishedGoodsAdjustmentLabelBody(CasingDetail detail,
            LabelSettings settings)
        {
            // Rows run down from y 76 to 90, with the reason at 112. The item code and the barcode
            // share y 126. The barcode caption starts at x 30, the same 30 that is passed to the
            // barcode element.
            var list = new List<ILabelElement>
                {
                    new TextLabelElement(0, 76, detail.CasingBrandName, TextLabelFontSize.Regular, null,
                        TextLabelAlignment.Left),
                    new TextLabelElement(0, 83, detail.TreadAppliedPattern + " - " + detail.TreadAppliedWidth,
                        TextLabelFontSize.Regular, null, TextLabelAlignment.Left),
                    new TextLabelElement(0, 90, detail.StageDateString, TextLabelFontSize.Regular, null,
                        TextLabelAlignment.Left),
                    new TextLabelElement(0, 112, detail.AdjustmentReason ?? "", TextLabelFontSize.Small, null,
                        TextLabelAlignment.Left, null, 2),
                    new TextLabelElement(0, 126, detail.ItemCode, TextLabelFontSize.ExtraLarge, null,
                        TextLabelAlignment.Left),
                    new BarcodeLabelElement(126, detail.BarcodeNumber, BarcodeLabelSize.Small, 30),
                    new TextLabelElement(30, 136, detail.BarcodeNumber ?? "", TextLabelFontSize.Regular, null,
                        TextLabelAlignment.Left),
                };

            // IsNullOrEmpty lets a whitespace-only DOT through. When present, it sits
            // right-aligned on the brand row at y 76.
            if (!string.IsNullOrEmpty(detail.DOT))
            {
                list.Add(
                    new TextLabelElement(0, 76, "DOT: " + detail.DOT, TextLabelFontSize.Regular, null,
                        TextLabelAlignment.Right));
            }

            return list;
        }
    }
}
