using System.Collections.Generic;
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Api.Models.Queries
{
    /// <summary>
    /// Completes a service checkpoint of the given type for the listed casing services.
    /// </summary>
    public class CompleteServiceCheckpointQuery
    {
        /// <summary>
        /// Tells the checkpoint which kind of service it is completing.
        /// </summary>
        public ServiceCheckpointType ServiceCheckpointType { get; set; }

        public List<CasingService> CasingServices { get; set; } = [];

        // Map this casing business key to the corresponding sales order on the casing matching this given business key
        // This is used to find the TCTD_CasingSalesOrderJourney records that are pending to be sent to Ebusiness
        public Casing Casing { get; set; }

    }
}
