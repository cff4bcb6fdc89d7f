/*
 * Serializes a whole label as one ZPL format: the header with the margins, each element's commands
 * in list order, then the footer.
 */
using System.Linq;
using System.Collections.Generic;
using Retread.Mobility.Labels.Models;

namespace Retread.Mobility.Labels.Zpl
{
    public static class LabelExtensions
    {
        public static string ToZplPrintString(this Label label)
        {
            var header = ZplPrinterHelper.GetHeader(label.MarginX, label.MarginY);

            // A null element list still yields the header plus the footer, which is a blank label.
            var elements = label.LabelElements?.Select(x => x.ToZplPrintString()) ?? new List<string>();

            var footer = ZplPrinterHelper.GetFooter();

            return header + string.Join(string.Empty, elements) + footer;
        }
    }
}
