/*
 * Builds the three-by-six inbound label for a casing marked for pre-inspection, using its own
 * header and body rather than the inherited finished-goods sections the NRT and repair services
 * use. CreateLabel joins a header of item code and pre-inspection date with a body of casing,
 * tread and repair fields at fixed y positions. Some rows carry both a left-aligned and a
 * right-aligned value. Settings supply the margins and two character-length breakpoints that
 * shrink the font for long location and brand names. Optional fields are left out when empty, and
 * work-order details are never accepted.
 */
using Retread.Mobility.Labels.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Retread.Mobility.Labels.Services
{
    public class PreInspectionLabelFormatService : LabelFormatService
    {
        /// <summary>
        /// Priority is 2, between the NRT service (1) and the repair service (3).
        /// </summary>
        public override int Priority => 2;

        /// <summary>
        /// PrintNRT and IsServiceOnly are not checked here, unlike the NRT check; any
        /// pre-inspection casing on an inbound three-by-six label qualifies.
        /// </summary>
        public override bool CanFormatLabel(CasingDetail detail, LabelSettings settings)
        {
            return detail.IsPreInspection && settings.LabelRegion == LabelRegion.Inbound &&
                   settings.Format == LabelFormat.ThreeBySix;
        }

        public override Label CreateLabel(CasingDetail detail, LabelSettings settings)
        {
            // Header elements come first, then the body, in one materialized list.
            return new Label()
            {
                MarginX = settings.MarginX,
                MarginY = settings.MarginY,
                LabelElements = this.GenerateLabelHeader(detail)
                .Concat(this.GenerateLabelBody(detail, settings))
                .ToList()
            };
        }

        private IEnumerable<ILabelElement> GenerateLabelHeader(CasingDetail detail)
        {
            // The item code is centered in Hero size at the top, with the pre-inspection date
            // centered below it at y 26.
            var headerElements = new List<ILabelElement>
            {
                new TextLabelElement
                (
                    2,
                    8,
                    detail.ItemCode,
                    TextLabelFontSize.Hero,
                    alignment: TextLabelAlignment.Center
                ),
                new TextLabelElement
                (
                    0, 
                    26,
                    detail.PreInspectionDate,
                    TextLabelFontSize.Large,
                    alignment: TextLabelAlignment.Center
                )
            };

            return headerElements;
        }

        private IEnumerable<ILabelElement> GenerateLabelBody(CasingDetail detail, LabelSettings settings)
        {
            // A missing value gives a null length, and null > n is false, so null names keep the
            // default size. With a breakpoint of 20, a 25-character location drops from Medium to
            // Regular. A brand name longer than its breakpoint drops from Largest to Large.
            var locationFontSize = (detail.AccountLocation?.Length > settings.LargeFontSizeCharacterBreakpoint ? TextLabelFontSize.Regular : TextLabelFontSize.Medium);
            var brandNameFontSize = (detail.CasingBrandName?.Length > settings.ExtraLargeFontSizeCharacterBreakpoint ? TextLabelFontSize.Large : TextLabelFontSize.Largest);

            // The location is also cut at 30 characters and sits above the shop number and the
            // centered brand size.
            var individualLabelElements = new List<ILabelElement>
            {
                new TextLabelElement
                (
                    0, 
                    38, 
                    detail.AccountLocation, 
                    locationFontSize,
                    maxLength: 30
                ),

                new TextLabelElement
                (
                    0,
                    46,
                    $"ST: {detail.ShopNumber}",
                    TextLabelFontSize.Small
                ),

                new TextLabelElement
                (
                    0,
                    53,
                    detail.CasingBrandSize,
                    TextLabelFontSize.Largest,
                    alignment: TextLabelAlignment.Center
                )
            };

            // Skipped for blank grades; longer grades keep only their first four characters, so
            // "ABCDEF" prints as "GRADE: ABCD".
            if (!string.IsNullOrWhiteSpace(detail.CasingGrade))
            {
                var casingGrade = (detail.CasingGrade.Length > 4 ? detail.CasingGrade.Substring(0, 4) : detail.CasingGrade);

                individualLabelElements.Add(new TextLabelElement
                (
                    0,
                    67,
                    $"GRADE: {casingGrade}",
                    TextLabelFontSize.Largest,
                    alignment: TextLabelAlignment.Center
                ));
            }

            // Capped at 16 characters on top of the breakpoint-based font size.
            individualLabelElements.Add(new TextLabelElement
            (
                0, 
                81, 
                detail.CasingBrandName, 
                brandNameFontSize, 
                alignment: TextLabelAlignment.Center,
                maxLength: 16
            ));

            individualLabelElements.Add(new TextLabelElement
            (
                0,
                94,
                detail.CasingBrandPattern,
                TextLabelFontSize.Small
            ));

            // This label prints DOT, where the NRT and repair bodies print RetreadDOT.
            individualLabelElements.Add(new TextLabelElement
            (
                0,
                100,
                $"DOT: {detail.DOT}",
                TextLabelFontSize.Small
            ));

            // Right-aligned on row 100 beside the DOT; a depth of "4" prints "REM: 4/32".
            if (!string.IsNullOrEmpty(detail.RemainingTreadDepth))
            {
                individualLabelElements.Add(new TextLabelElement
                (
                    0,
                    100,
                    $"REM: {detail.RemainingTreadDepth}/32",
                    TextLabelFontSize.Small, alignment:
                    TextLabelAlignment.Right
                ));
            }

            individualLabelElements.Add(new TextLabelElement
            (
                0,
                106,
                $"CAPS: {detail.TimesCapped}",
                TextLabelFontSize.Small
            ));

            // Shares row 106 with the cap count, right-aligned, and is omitted when empty.
            if (!string.IsNullOrEmpty(detail.TreadAppliedWidth))
            {
                individualLabelElements.Add(new TextLabelElement
                (
                    0,
                    106,
                    $"WIDTH: {detail.TreadAppliedWidth}",
                    TextLabelFontSize.Small,
                    alignment: TextLabelAlignment.Right
                ));
            }

            // A null pattern prints as an empty string.
            individualLabelElements.Add(new TextLabelElement
            (
                0,
                112,
                detail.TreadAppliedPattern ?? "",
                TextLabelFontSize.Small
            ));

            // Row 118 stays empty when no repairs are suggested.
            if (detail.HasSuggestedRepairs)
            {
                individualLabelElements.Add(new TextLabelElement
                (
                    0,
                    118,
                    $"REPAIRS REQUIRED",
                    TextLabelFontSize.Medium,
                    alignment: TextLabelAlignment.Center
                ));
            }

            // The barcode gets the raw value, while the text below substitutes an empty string for
            // null.
            individualLabelElements.Add(new BarcodeLabelElement(y: 126, value: detail.BarcodeNumber, size: BarcodeLabelSize.Small));

            individualLabelElements.Add(new TextLabelElement
            (
                0,
                136,
                detail.BarcodeNumber ?? "",
                TextLabelFontSize.Small,
                alignment: TextLabelAlignment.Center
            ));

            return individualLabelElements;
        }

        /// <summary>
        /// Work orders are rejected by CanFormatLabel below, and this overload throws.
        /// </summary>
        public override Label CreateLabel(WorkOrderDetail detail, LabelSettings settings)
        {
            throw new NotImplementedException();
        }

        public override bool CanFormatLabel(WorkOrderDetail detail, LabelSettings settings)
        {
            return false;
        }
    }
}
