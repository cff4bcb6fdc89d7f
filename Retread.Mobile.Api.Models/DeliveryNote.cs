/*
 * Describes one delivery note exchanged with the API. It holds the owning shop and optional
 * driver, the customer account and location, and the request, pickup, delivery and invoice dates.
 * It also carries a status and a type, the origin and destination shops, and the casings the note
 * carries.
 */
using System;
using System.Collections.Generic;
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Api.Models
{
    public class DeliveryNote : BaseCompleteApiModel
    {
        public long RetreadShopId { get; set; }
        public long? DriverId { get; set; }
        public string DeliveryNoteNumber { get; set; }
        public long? AccountId { get; set; }
        public long? AccountLocationId { get; set; }
        public DateTime? DeliveryDate { get; set; }
        public DateTime? RequestDeliveryDate { get; set; }
        public DeliveryNoteStatus Status { get; set; }
        public string SpecialInstruction { get; set; }
        public DateTime? PickupDate { get; set; }
        public string DeviceInformation { get; set; }
        public DeliveryNoteType DeliveryNoteType { get; set; }
        public long? OriginShopId { get; set; }
        public long? DestinationShopId { get; set; }
        public int? DestinationLocationId { get; set; }
        public string InvoiceNumber { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public int? CasingCount { get; set; }
        /// <summary>
        /// CasingCount is a nullable number kept apart from Casings, so a note can report a count
        /// while its casing list is not loaded. Nothing in this class keeps the two in step.
        /// </summary>
        public CasingGroup? CasingGroup { get; set; }
        public List<DeliveryNoteCasing> Casings { get; set; }
        /// <summary>
        /// Receiving Shops dot
        /// </summary>
        public int? DestinationDealerDOTId { get; set; }
        public long? ImportBillingShopId { get; set; }
        public string DealerDOT { get; set; }
        public string DealerDOTName { get; set; }
    }
}
