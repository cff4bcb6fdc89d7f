namespace Retread.Mobility.Labels.Models
{
    /// <summary>
    /// The region whose layouts a shop prints; each format service accepts one region.
    /// </summary>
    public enum LabelRegion
    {
        Default,
        USA,
        HomeMarket,
        EMIA,
        Inbound
    }
}
