using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// Per-session settings for the signed-in user, sent to the app.
    /// </summary>
    public class RetreadContext
    {
        public User User { get; set; }
        public long? SiteId { get; set; }
        /// <summary>
        /// Free text such as the unit system name, not an enum.
        /// </summary>
        public string MeasurementSystem { get; set; }
        public CasingValueOption CasingValueOption { get; set; }
        public GDPRSettings GDPR { get; set; }

        /// <summary>
        /// Whether the current account is configured to use the retreader casing transfer feature
        /// </summary>
        public bool? IsRetreaderTransfersActive { get; set; }
        public int? CountryId { get; set; }
    }
}
