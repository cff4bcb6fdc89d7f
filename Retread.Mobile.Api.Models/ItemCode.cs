/*
 * A code with its description, a byte sort Order, and a flag for whether retreaders can use it.
 */
namespace Retread.Mobile.Api.Models
{
    public class ItemCode : BaseApiModel
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public byte Order { get; set; }
        public bool IsAvailableForRetreader { get; set; }
    }
}
