using System.Collections.Generic;

namespace Retread.Mobile.Api.Models
{
    // This class contains a lot of esoteric inner data that's internal to the web server.
    // We're not bringing any of that data down since it should never be used or cared about on the client.
    // We also won't bring down the EF EntityState, that will also be internal to the web server.
    public class CurrentProfile : BaseActiveApiModel
    {
        public int? FleetId { get; set; }
        public int? FleetDepotId { get; set; }
        public long? AccountId { get; set; }
        public long? AccountLocationId { get; set; }

        // This could be an enum but we're ultimately sending it to the client so we need a string value here.
        public string? ProfileType { get; set; }
        public string? FleetKey { get; set; }

        /// <summary>
        /// Only the current version is sent down, not the whole version history.
        /// </summary>
        public ProfileVersion? CurrentProfileVersion { get; set; }

        /// <summary>
        /// Pattern and size pairs restricted per shop and application category at the profile
        /// level.
        /// </summary>
        public List<ProfileRestrictedPCTSizeMapping>? ProfileRestrictedPCTSizeMappings { get; set; }
    }
}
