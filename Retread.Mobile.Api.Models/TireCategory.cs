/*
 * A tire category id and name, with a sort order.
 */
namespace Retread.Mobile.Api.Models
{
    public class TireCategory
    {
        public int Id { get; set; } 
        public string Name { get; set; } 
        public int SortOrder { get; set; }
    }
}
