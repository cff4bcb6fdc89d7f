/*
 * Builds the element list for a service-only casing label on a three-by-six home-market label, and
 * turns down every work-order detail. CreateLabel copies the margins from the settings and puts
 * the elements from GenerateFinishedGoodsLabelHeaderSection ahead of the body elements in one
 * list. The body is a fixed grid of text and barcode elements at set Y positions, where many pairs
 * share a Y and differ only by left or right alignment. Which elements appear depends on
 * IsStockReturn, PrintNRT and IsUseAsIs, and on whether optional fields are empty.
 */
using Retread.Mobility.Labels.Models;
using System.Collections.Generic;
using System.Linq;

namespace Retread.Mobility.Labels.Services
{
    public class ServiceLabelFormatService : LabelFormatService
    {
        public override int Priority => 3;

        /// <summary>
        /// All three conditions must hold: the casing is service-only, the region is HomeMarket and
        /// the format is ThreeBySix; any other combination returns false.
        /// </summary>
        public override bool CanFormatLabel(CasingDetail detail, LabelSettings settings) =>
            detail.IsServiceOnly && settings.LabelRegion == LabelRegion.HomeMarket && settings.Format == LabelFormat.ThreeBySix;

        /// <summary>
        /// Work-order details are never accepted, so only the CasingDetail overload of CreateLabel
        /// is overridden.
        /// </summary>
        public override bool CanFormatLabel(WorkOrderDetail detail, LabelSettings settings) => false;

        public override Label CreateLabel(CasingDetail detail, LabelSettings settings)
        {
            return new Label
            {
                MarginX = settings.MarginX,
                MarginY = settings.MarginY,
                LabelElements = GenerateFinishedGoodsLabelHeaderSection(detail, settings)
                    .Concat(GenerateFinishedGoodsServiceLabelBody(detail, settings)).ToList()
            };
        }

        private IEnumerable<ILabelElement> GenerateFinishedGoodsServiceLabelBody(CasingDetail detail, LabelSettings settings)
        {
            // Long account locations get the Regular size: with a breakpoint of 20, a 25-character
            // location gives Regular and a 20-character one gives Medium. A null AccountLocation
            // makes the lifted comparison false, so it gets Medium.
            var fontSize = detail.AccountLocation?.Length > settings.LargeFontSizeCharacterBreakpoint
                ? TextLabelFontSize.Regular
                : TextLabelFontSize.Medium;

            var elements = new List<ILabelElement>();

            // A stock return prints fixed text at y 39 in place of the account location and does
            // not use the computed fontSize.
            if (detail.IsStockReturn)
            {
                elements.Add(new TextLabelElement(x: 0, y: 39, value: "STOCK RETURN", fontSize: TextLabelFontSize.Medium));
            }
            else
            {
                elements.Add(new TextLabelElement(x: 0, y: 39, value: detail.AccountLocation, fontSize: fontSize, alignment: TextLabelAlignment.Left, fieldLength: 30, lowerLeftYOrigin: 1));
            }

            elements.Add(new TextLabelElement(x: 0, y: 48, value: $"WO# {detail.WorkOrderNumber} ({detail.LineNumber}/{detail.WorkOrderCasingsCount})", fontSize: TextLabelFontSize.Small, alignment: TextLabelAlignment.Left, lowerLeftYOrigin: 1));
            elements.Add(new TextLabelElement(x: 0, y: 48, value: detail.ItemCode, fontSize: TextLabelFontSize.Small, alignment: TextLabelAlignment.Right, lowerLeftYOrigin: 1));
            elements.Add(new TextLabelElement(x: 0, y: 55, value: $"STORE: {detail.ShopNumber}", fontSize: TextLabelFontSize.Small, alignment: TextLabelAlignment.Left, lowerLeftYOrigin: 1));
            elements.Add(new TextLabelElement(x: 0, y: 55, value: detail.CollectorName, fontSize: TextLabelFontSize.Small, alignment: TextLabelAlignment.Right, lowerLeftYOrigin: 1));

            elements.Add(new TextLabelElement(x: 0, y: 62.5, value: detail.CasingBrandSize, fontSize: TextLabelFontSize.ExtraLarge, alignment: TextLabelAlignment.Center, lowerLeftYOrigin: 1));
            elements.Add(new TextLabelElement(x: 0, y: 83, value: detail.CasingBrandName, fontSize: TextLabelFontSize.Small, alignment: TextLabelAlignment.Left));
            elements.Add(new TextLabelElement(x: 0, y: 83, value: $"DOT: {detail.DOT}", fontSize: TextLabelFontSize.Small, alignment: TextLabelAlignment.Right, lowerLeftYOrigin: 1));
            // GetValueOrDefault prints 0 when TimesCapped has no value, so the CAPS line always
            // appears.
            elements.Add(new TextLabelElement(x: 0, y: 97, value: $"CAPS: {detail.TimesCapped.GetValueOrDefault()}", fontSize: TextLabelFontSize.Small));
            // The reference is skipped when it is null, empty or whitespace. Vehicle and wheel
            // type are skipped only when null or empty, so a whitespace-only value still prints.
            if (!string.IsNullOrWhiteSpace(detail.CustomerReferenceNumber))
            {
                elements.Add(new TextLabelElement(x: 0, y: 97, value: $"REF: {detail.CustomerReferenceNumber}", fontSize: TextLabelFontSize.Small, alignment: TextLabelAlignment.Right, fieldLength: 20));
            }
            if (!string.IsNullOrEmpty(detail.VehicleNumber))
            {
                elements.Add(new TextLabelElement(x: 0, y: 104, value: $"VEH# {detail.VehicleNumber}", fontSize: TextLabelFontSize.Small, alignment: TextLabelAlignment.Left, fieldLength: 17));
            }
            if (!string.IsNullOrEmpty(detail.WheelTypeName))
            {
                elements.Add(new TextLabelElement(x: 0, y: 104, value: $"WHL:{detail.WheelTypeName}", fontSize: TextLabelFontSize.Small, alignment: TextLabelAlignment.Right));
            }

            // PrintNRT switches the lower half of the label. When it is set, the label shows the
            // scrap reason, comments, status and a barcode with a left origin. Otherwise it shows
            // use-as-is or a services table, then a centred barcode number.
            if (detail.PrintNRT)
            {
                elements.Add(new TextLabelElement(x: 0, y: 76, value: "SERVICE ONLY", fontSize: TextLabelFontSize.Small));
                elements.Add(new TextLabelElement(x: 0, y: 90, value: detail.CasingBrandPattern, fontSize: TextLabelFontSize.Small));

                if (!string.IsNullOrEmpty(detail.RemainingTreadDepth))
                {
                    elements.Add(new TextLabelElement(x: 0, y: 76, value: $"REM: {detail.RemainingTreadDepth}/32", fontSize: TextLabelFontSize.Small, alignment: TextLabelAlignment.Right, lowerLeftYOrigin: 1));
                }

                if (!string.IsNullOrWhiteSpace(detail.Tag))
                {
                    elements.Add(new TextLabelElement(x: 0, y: 90, value: $"TAG: {detail.Tag}", fontSize: TextLabelFontSize.Small, alignment: TextLabelAlignment.Right, lowerLeftYOrigin: 1));
                }

                // A null scrap reason or null comments become empty strings, so an element is
                // still placed at y 111 and at y 121.
                elements.Add(new TextLabelElement(x: 0, y: 111, value: detail.ScrapReason ?? "", fontSize: TextLabelFontSize.XSmall, alignment: TextLabelAlignment.Left, lowerLeftYOrigin: 2));
                elements.Add(new TextLabelElement(x: 0, y: 121, value: detail.NRTComments ?? "", fontSize: TextLabelFontSize.XSmall, alignment: TextLabelAlignment.Left, fieldLength: 34));

                // An adjustment puts "ADJ-" before the status name and uses Large instead of
                // ExtraLarge; a status named Y prints as ADJ-Y.
                var statusDisplay = detail.IsAdjustment
                    ? "ADJ-" + detail.CasingStatusName
                    : detail.CasingStatusName;
                var statusFontSize = detail.IsAdjustment
                    ? TextLabelFontSize.Large
                    : TextLabelFontSize.ExtraLarge;

                elements.Add(new TextLabelElement(x: 0, y: 126, value: statusDisplay, fontSize: statusFontSize));
                // The barcode shares y 126 with the status text and gets minimumLeftOrigin 34. The
                // barcode number printed below it is placed at x 34, the same value.
                elements.Add(new BarcodeLabelElement(126, detail.BarcodeNumber, BarcodeLabelSize.Small, minimumLeftOrigin: 34));
                elements.Add(new TextLabelElement(x: 0, y: 137, value: detail.CasingSecondaryStatusName, fontSize: TextLabelFontSize.XSmall, alignment: TextLabelAlignment.Left));
                elements.Add(new TextLabelElement(x: 34, y: 136, value: detail.BarcodeNumber ?? "", fontSize: TextLabelFontSize.Small, alignment: TextLabelAlignment.Left));
                elements.Add(new TextLabelElement(x: 0, y: 136, value: detail.RetreadDOT, fontSize: TextLabelFontSize.Small, alignment: TextLabelAlignment.Right, lowerLeftYOrigin: 1));
            }
            else
            {
                elements.Add(new TextLabelElement(x: 0, y: 76, value: "SERVICE ONLY", fontSize: TextLabelFontSize.Small, alignment: TextLabelAlignment.Left));
                if (!string.IsNullOrEmpty(detail.RemainingTreadDepth))
                {
                    elements.Add(new TextLabelElement(x: 0, y: 76, value: $"REM: {detail.RemainingTreadDepth}/32", fontSize: TextLabelFontSize.Small, alignment: TextLabelAlignment.Right, lowerLeftYOrigin: 1));
                }

                elements.Add(new TextLabelElement(x: 0, y: 90, value: detail.CasingBrandPattern, fontSize: TextLabelFontSize.Small, alignment: TextLabelAlignment.Left));
                if (!string.IsNullOrWhiteSpace(detail.Tag))
                {
                    elements.Add(new TextLabelElement(x: 0, y: 90, value: $"TAG: {detail.Tag}", fontSize: TextLabelFontSize.Small, alignment: TextLabelAlignment.Right, lowerLeftYOrigin: 1));
                }

                // A use-as-is casing shows that text instead of the services table at y 114.
                if (detail.IsUseAsIs)
                {
                    elements.Add(new TextLabelElement(x: 0, y: 115, value: "USE-AS-IS", fontSize: TextLabelFontSize.Medium, alignment: TextLabelAlignment.Left));
                }
                else
                {
                    // At most 4 services in 2 columns start at y 114; the trailing 5 is
                    // passed positionally.
                    elements.AddRange(GenerateTextElementTable(
                        y: 114,
                        itemList: detail.ServiceList,
                        textElementExpression: x => $"{x.ServiceName}: {x.Quantity}",
                        settings: settings,
                        printLimit: 4,
                        columns: 2,
                        fontSize: TextLabelFontSize.Small,
                        5));
                }

                // Here the barcode has no minimumLeftOrigin, and its number below is centred
                // rather than placed at x 34 as in the PrintNRT branch.
                elements.Add(new BarcodeLabelElement(126, detail.BarcodeNumber, BarcodeLabelSize.Small));
                elements.Add(new TextLabelElement(x: 0, y: 136, value: detail.BarcodeNumber ?? "", fontSize: TextLabelFontSize.Small, alignment: TextLabelAlignment.Center, lowerLeftYOrigin: 1));
                elements.Add(new TextLabelElement(x: 0, y: 136, value: detail.RetreadDOT, fontSize: TextLabelFontSize.Small, alignment: TextLabelAlignment.Right, lowerLeftYOrigin: 1));
            }

            return elements;
        }
    }
}
