/*
 * Links one user id to one account location id.
 */
namespace Retread.Mobile.Api.Models
{
    public class UserAccountLocationMapping : BaseActiveApiModel
    {
        public long UserId { get; set; }
        public long AccountLocationId { get; set; }
    }
}
