/*
 * Holds the layout settings for labels as mutable properties. Most defaults are read from
 * ZplPrinterConstants, so a new instance matches those constants until a caller changes it.
 */
using Retread.Mobility.Labels.Zpl;

namespace Retread.Mobility.Labels.Models
{
    /// <summary>
    /// How a shop's labels are laid out; the defaults are those of a 3x6 ZPL label.
    /// </summary>
    public class LabelSettings
    {
        public double MarginX { get; set; } = ZplPrinterConstants.LabelDefaultMarginX;
        public double MarginY { get; set; } = ZplPrinterConstants.LabelDefaultMarginY;
        public LabelFormat Format { get; set; } = LabelFormat.ThreeBySix;
        public LabelRegion LabelRegion { get; set; } = LabelRegion.Default;
        /// <summary>
        /// Two character-count breakpoints, named for large and extra-large font sizes, both taken
        /// from ZplPrinterConstants.
        /// </summary>
        public int LargeFontSizeCharacterBreakpoint { get; set; } = ZplPrinterConstants.LargeFontSizeCharacterCountBreakpoint;
        public int ExtraLargeFontSizeCharacterBreakpoint { get; set; } = ZplPrinterConstants.ExtraLargeFontSizeCharacterCountBreakpoint;
        /// <summary>
        /// OffsetHeaderForLogo and ShowBuffedDiameter have no initializer, so both start false.
        /// </summary>
        public bool OffsetHeaderForLogo { get; set; }
        public double PrintAreaMm { get; set; } = ZplPrinterConstants.LabelPrintAreaMm;
        public bool ShowBuffedDiameter { get; set; }
    }
}
