namespace Retread.Mobility.Labels.Models
{
    /// <summary>
    /// The printer has eight font sizes; the other names the layouts use print at the nearest of
    /// them.
    /// </summary>
    public enum TextLabelFontSize
    {
        Small,
        Regular,
        Large,
        LargeCondensed,
        VeryLarge,
        ExtraLarge,
        ExtraLargeCondensed,
        Hero,
        XSmall = Small,
        VerySmall = Small,
        SmallerVariable1 = Small,
        Medium = Regular,
        Xmedium = Large,
        Largest = Hero
    }
}
