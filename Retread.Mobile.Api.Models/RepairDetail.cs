/*
 * One repair, given by name, with an optional quantity.
 */
namespace Retread.Mobile.Api.Models
{
    public class RepairDetail
    {
        public string RepairName { get; set; }
        public int? Quantity { get; set; }
    }
}
