/*
 * Formats the EMIA-region 3x6 label for a casing marked repair-only and declines every work order.
 * CreateLabel joins the header, the shared EMIA finished-goods elements and a repair body, in that
 * order. It then applies the settings margins.
 */
using System.Collections.Generic;
using System.Linq;
using Retread.Mobility.Labels.Models;

namespace Retread.Mobility.Labels.Services
{
    public class EMIARepairLabelFormatService : LabelFormatService
    {
        public override int Priority => 3;

        public override bool CanFormatLabel(CasingDetail detail, LabelSettings settings)
        {
            // Requires IsRepairOnly on the casing plus EMIA region and ThreeBySix format; if any
            // one fails, the casing is left to other formatters.
            return detail.IsRepairOnly && settings.LabelRegion == LabelRegion.EMIA &&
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
                    .Concat(GenerateFinishedGoodsRepairLabelBody(detail, settings)).ToList()
            };
        }

        public override Label CreateLabel(WorkOrderDetail detail, LabelSettings settings)
        {
            return null;
        }

        private IEnumerable<ILabelElement> GenerateFinishedGoodsRepairLabelBody(CasingDetail detail, LabelSettings settings)
        {
            // The fixed rows step by 7 from y 76 to 97, followed by the barcode at 126 and its
            // number at 136.
            var list = new List<ILabelElement>()
            {
                new TextLabelElement(0, 76, "REPAIR ONLY", TextLabelFontSize.Regular, null, TextLabelAlignment.Left),
                new TextLabelElement(0, 83, detail.CasingBrandName, TextLabelFontSize.Regular, null, TextLabelAlignment.Left),
                new TextLabelElement(0, 90, detail.CasingBrandPattern, TextLabelFontSize.Regular, null, TextLabelAlignment.Left),
                new TextLabelElement(0, 97, detail.StageDateString, TextLabelFontSize.Regular, null, TextLabelAlignment.Left),
                new BarcodeLabelElement(126, detail.BarcodeNumber),
                new TextLabelElement(0, 136, detail.BarcodeNumber)
            };

            // Unlike on the adjustment label, the DOT here goes right-aligned on the brand row at
            // y 83.
            if (!string.IsNullOrEmpty(detail.DOT))
            {
                list.Add(new TextLabelElement(0, 83, "DOT: " + detail.DOT, TextLabelFontSize.Regular,
                    null, TextLabelAlignment.Right));
            }
            
            // Repairs are added last, each as "Name: Quantity" from y 114. That places them
            // between the stage date row and the barcode.
            list.AddRange(GenerateTextElementTable(114,
                detail.RepairList,
                x => $"{x.RepairName}: {x.Quantity}",
                settings));

            return list;
        }
    }
}
