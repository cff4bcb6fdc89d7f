/*
 * Ranks one item as a favorite for an account location.
 */
namespace Retread.Mobile.Api.Models
{
    public class UserFavorite : BaseActiveApiModel
    {
        public long AccountLocationId { get; set; }
        public long ItemId { get; set; }
        public int Rank { get; set; }
    }
}
