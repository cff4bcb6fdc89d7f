/*
 * Base class for label formatters that turn a casing detail into positioned text and barcode
 * elements for a printed label. Subclasses supply Priority and the CanFormatLabel checks, and
 * override CreateLabel, which returns null here. The protected helpers build a header section and
 * two alternative body layouts that subclasses can combine. Elements are placed by x/y
 * coordinates, and several pairs share a y so that a left-aligned and a right-aligned value print
 * on the same row. GenerateTextElementTable lays out any list of items in a grid across the print
 * area.
 */
using Retread.Mobility.Labels.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Retread.Mobility.Labels.Services;

public abstract class LabelFormatService : ILabelFormatService
{
    public abstract int Priority { get; }

    public abstract bool CanFormatLabel(CasingDetail detail, LabelSettings settings);

    public abstract bool CanFormatLabel(WorkOrderDetail detail, LabelSettings settings);

    /// <summary>
    /// Both CreateLabel overloads return null unless overridden, so callers must expect null from a
    /// formatter that overrides only one of them.
    /// </summary>
    public virtual Label CreateLabel(CasingDetail detail, LabelSettings settings) => null;

    public virtual Label CreateLabel(WorkOrderDetail detail, LabelSettings settings) => null;

    protected virtual IEnumerable<ILabelElement> GenerateFinishedGoodsLabelHeaderSection(CasingDetail detail, LabelSettings settings)
    {
        // When room is reserved for a logo, the header text starts at y 8 instead of y 2.
        var headerOffset = settings.OffsetHeaderForLogo ? 8 : 2;

        // The lifted comparison is false for a null ShopName, so a missing name gets Medium. For
        // example, with a breakpoint of 12, a 15-character name gets Large.
        var shopNameFontSize = (detail.ShopName?.Length)
            > settings.LargeFontSizeCharacterBreakpoint
            ? TextLabelFontSize.Large
            : TextLabelFontSize.Medium;


        var labelList = new List<ILabelElement>
            {
                new TextLabelElement(0, headerOffset, detail.ShopName, shopNameFontSize, null, TextLabelAlignment.Center, maxLength: 30, rowNumber: 1),
                new BarcodeLabelElement(16, detail.BarcodeNumber, BarcodeLabelSize.Large),
                new TextLabelElement(0,29,detail.BarcodeNumber, TextLabelFontSize.Small, null, TextLabelAlignment.Center)
            };

        if (!string.IsNullOrWhiteSpace(detail.SubCategoryType))
        {
            // This shares y 29 with the centered barcode number but is right-aligned, so both fit
            // on one row.
            labelList.Add(new TextLabelElement(0, 29, detail.SubCategoryType, TextLabelFontSize.Small, null, TextLabelAlignment.Right));
        }

        return labelList;
    }

    protected virtual IEnumerable<ILabelElement> GenerateCommonJALVIRIAFinishedGoodsLabelElements(CasingDetail detail, LabelSettings settings)
    {
        var accountLocationFontSize = (detail.AccountLocation?.Length)
            > settings.LargeFontSizeCharacterBreakpoint
            ? TextLabelFontSize.Large
            : TextLabelFontSize.Medium;

        var labelList = new List<ILabelElement>();

        // A stock return shows a fixed caption in place of the account location.
        if (detail.IsStockReturn)
        {
            labelList.Add(new TextLabelElement(0, 39, "STOCK RETURN", TextLabelFontSize.Medium));
        }
        else
        {
            labelList.Add(new TextLabelElement(0, 39, detail.AccountLocation, accountLocationFontSize, null, TextLabelAlignment.Left, maxLength: 30));
        }

        labelList.Add(new TextLabelElement(0, 48, $"WO# {detail.WorkOrderNumber} ({detail.LineNumber}/{detail.WorkOrderCasingsCount})"));
        labelList.Add(new TextLabelElement(0, 48, detail.ItemCode, TextLabelFontSize.Small, null, TextLabelAlignment.Right));

        labelList.Add(new TextLabelElement(0, 55, $"STORE: {detail.ShopNumber}"));
        labelList.Add(new TextLabelElement(0, 55, detail.CollectorName, TextLabelFontSize.Small, null, TextLabelAlignment.Right));

        labelList.Add(new TextLabelElement(0, 62.5, detail.CasingBrandSize, TextLabelFontSize.ExtraLarge, null, TextLabelAlignment.Center));

        labelList.Add(new TextLabelElement(0, 90, detail.CasingBrandName));
        labelList.Add(new TextLabelElement(0, 90, "DOT: " + detail.DOT, TextLabelFontSize.Small, null, TextLabelAlignment.Right));

        // A null TimesCapped prints as 0.
        labelList.Add(new TextLabelElement(0, 97, $"CAPS: {detail.TimesCapped ?? 0}"));
        if (!string.IsNullOrWhiteSpace(detail.CustomerReferenceNumber))
        {
            labelList.Add(new TextLabelElement(0, 97, "REF: " + detail.CustomerReferenceNumber, TextLabelFontSize.Small, null, TextLabelAlignment.Right, maxLength: 20));
        }

        if (!string.IsNullOrEmpty(detail.VehicleNumber))
        {
            // The vehicle number is capped at 17 characters because it shares row 104 with the
            // right-aligned wheel type.
            labelList.Add(new TextLabelElement(0, 104, "VEH# " + detail.VehicleNumber, TextLabelFontSize.Small, null, TextLabelAlignment.Left, maxLength: 17));
        }

        if (!string.IsNullOrEmpty(detail.WheelTypeName))
        {
            labelList.Add(new TextLabelElement(0, 104, "WHL:" + detail.WheelTypeName, TextLabelFontSize.Small, null, TextLabelAlignment.Right));
        }

        return labelList;
    }

    protected virtual IEnumerable<ILabelElement> GenerateCommonEMIAFinishedGoodsLabelElements(CasingDetail detail, LabelSettings settings)
    {
        var labelList = new List<ILabelElement>();

        if (detail.IsStockReturn)
        {
            // Unlike the other layout, this caption is "STOCK" at y 39, while the account location
            // below sits at y 39.5.
            labelList.Add(new TextLabelElement(0, 39, "STOCK", TextLabelFontSize.Medium));
        }
        else
        {
            var accountLocationFontSize = (detail.AccountLocation?.Length)
            > settings.LargeFontSizeCharacterBreakpoint
            ? TextLabelFontSize.Large
            : TextLabelFontSize.Medium;

            labelList.Add(new TextLabelElement(0, 39.5, detail.AccountLocation, accountLocationFontSize, null, TextLabelAlignment.Left, maxLength: 30));

            // The owner location is printed only when it differs from the account location,
            // ignoring case. Two nulls compare equal, so nothing is added in that case.
            if (!string.Equals(detail.AccountLocation, detail.CasingOwnerLocation, StringComparison.OrdinalIgnoreCase))
            {
                labelList.Add(new TextLabelElement(0, 48, detail.CasingOwnerLocation));
            }
        }

        // These rows start at y 55 rather than 48, which leaves row 48 free for the owner
        // location.
        labelList.Add(new TextLabelElement(0, 55, $"WO# {detail.WorkOrderNumber} ({detail.LineNumber}/{detail.WorkOrderCasingsCount})"));
        labelList.Add(new TextLabelElement(0, 55, detail.ItemCode, TextLabelFontSize.Small, null, TextLabelAlignment.Right));

        labelList.Add(new TextLabelElement(0, 62.5, detail.CasingBrandSize, TextLabelFontSize.ExtraLarge, null, TextLabelAlignment.Center));

        return labelList;
    }

    public virtual IEnumerable<ILabelElement> GenerateTextElementTable<T>(double y, IEnumerable<T> itemList, Func<T, string> textElementExpression, LabelSettings settings, int printLimit = 4, int columns = 2, TextLabelFontSize fontSize = TextLabelFontSize.Small, double rowSpacing = 5)
    {
        // A zero column count would make i % columns throw, so the method returns no elements
        // instead.
        if (columns <= 0)
        {
            return Enumerable.Empty<ILabelElement>();
        }

        if (printLimit <= 0)
        {
            return Enumerable.Empty<ILabelElement>();
        }

        // itemList is enumerated here and again for each element by ElementAtOrDefault, so a lazy
        // sequence is evaluated repeatedly.
        var totalElements = Math.Min(itemList.Count(), printLimit); //Only go to max print

        List<ILabelElement> labelList = new();

        for (int i = 0; i < totalElements; i++)
        {
            var columnWidth = settings.PrintAreaMm / columns;

            // Items fill each row left to right. For example, with 2 columns, a print area of 100,
            // y 70 and rowSpacing 5, item 0 goes at (0,70), item 1 at (50,70) and item 2 at
            // (0,75), because i / columns is integer division.
            var x = ((i % columns) * columnWidth) + 0;             //Offset of zero, alternate based on the column count
            var row = (i / columns * rowSpacing) + y;

            // A null item fails the pattern match and is skipped, which leaves an empty cell in
            // the grid.
            if (itemList.ElementAtOrDefault(i) is T item)
            {
                labelList.Add(new TextLabelElement(x, row, textElementExpression.Invoke(item), fontSize));
            }
        }

        return labelList;
    }
}
