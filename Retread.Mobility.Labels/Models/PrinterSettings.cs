namespace Retread.Mobility.Labels.Models
{
    /// <summary>
    /// A network label printer: Address is an IP literal, Port defaults to 9100 when null.
    /// </summary>
    public class PrinterSettings
    {
        public string Address { get; set; }
        public int? Port { get; set; }
    }
}
