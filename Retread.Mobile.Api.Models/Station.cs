/*
 * A named station with a byte sort order.
 */
namespace Retread.Mobile.Api.Models
{
    public class Station : BaseActiveApiModel
    {
        public string Name { get; set; }
        public byte Order { get; set; }
    }
}
