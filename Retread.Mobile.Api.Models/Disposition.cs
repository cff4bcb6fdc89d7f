/*
 * A named disposition that can be activated, with an integer Order for sorting.
 */
namespace Retread.Mobile.Api.Models
{
    public class Disposition : BaseActiveApiModel
    {
        public string Name { get; set; }
        public int Order { get; set; }
    }
}
