/*
 * Pairs an Account with an AccountLocation in one search result, with IsFavorite starting false.
 */
namespace Retread.Mobile.Api.Models
{
    public class AccountLocationSearchItem
    {
        public Account Account { get; set; }
        public AccountLocation Location { get; set; }
        public bool IsFavorite { get; set; } = false;
    }
}
