using System;

namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// One casing behind a summary row.
    /// </summary>
    public class TireInventorySummaryDetail : BaseCompleteApiModel
    {
        public string Barcode { get; set; }
        // Work Order Number \ Line Number unique combination
        public int? WorkOrderNumber { get; set; }
        public short? LineNumber { get; set; }
        // Start: Customer Account context related information.
        public long? AccountId { get; set; }
        public long? AccountLocationId { get; set; }
        // End: Customer Account context related information.
        public bool IsScanned { get; set; }
        // Related to scanning
        public string ScannedBy { get; set; } // stores the domain name of the user that was scanning at the time the snapshot detail was scanned
        public DateTime? ScannedAt { get; set; } // time this scan occurred
        /// <summary>
        /// These dates are nullable, since a casing need not have been through production or
        /// collection.
        /// </summary>
        public DateTime? ProductionDate { get; set; } // date of the production scan. This is retrieved from the production transfer detail.
        public DateTime? CollectionDate { get; set; } // next time the account will come to the shop to pick up casings
    }
}
