using System.Collections.Generic;

namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// Signed-in user and the shops the user may reach.
    /// </summary>
    public class User : BaseActiveApiModel
    {
        public string Username { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string LanguageCode { get; set; }
        /// <summary>
        /// Null when the user is not tied to a retreader.
        /// </summary>
        public int? RetreaderId { get; set; }
        public string MobileNumber { get; set; }

        // Default Shop Id for the User
        public long? DefaultRetreadShopId { get; set; }

        // List of RetreadShopIds that the user may have been granted access to.
        public List<long> RetreadShopIds { get; set; } = new List<long>();
    }
}
