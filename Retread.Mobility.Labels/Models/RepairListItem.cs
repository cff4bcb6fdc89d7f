/*
 * One repair line on a casing label; its Quantity may be null.
 */
namespace Retread.Mobility.Labels.Models
{
    public class RepairListItem
    {
        public string RepairName { get; set; }
        public int? Quantity { get; set; }
    }
}
