/*
 * One service line on a casing label; its Quantity is never null.
 */
namespace Retread.Mobility.Labels.Models
{
    public class ServiceListItem
    {
        public string ServiceName { get; set; }
        public int Quantity { get; set; }
    }
}
