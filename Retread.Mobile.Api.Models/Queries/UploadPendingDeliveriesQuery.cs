using System;
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models.Queries
{
    /// <summary>
    /// Uploads pending deliveries together with their casings, sign-offs and e-mails.
    /// </summary>
    public class UploadPendingDeliveriesQuery
    {
        /// <summary>
        /// This is the delivery notes that are to be acknowledged
        /// </summary>
        public List<DeliveryNote> PendingDeliveryNotes { get; set; }

        /// <summary>
        /// This is the delivery notes that are to be acknowledged
        /// </summary>
        public List<DeliveryNoteCasing> PendingDeliveryNoteCasings { get; set; }

        /// <summary>
        /// Driver and customer sign-offs for these deliveries; no default is set, so it may be
        /// null.
        /// </summary>
        public List<DriverCustomerSignOff> SignOffs { get; set; }

        /// <summary>
        /// This is the email to send from the shop
        /// </summary>
        public List<DeliveryNoteEmailReportHistory> Emails { get; set; }
        
        /// <summary>
        /// The shop from which the email is to be sent
        /// </summary>
        public long RetreadShopId { get; set; }

        /// <summary>
        /// This is the device timezone
        /// </summary>
        /// <remarks>
        /// See TimeZoneInfoSearch.Windows for example values.
        /// </remarks>
        public string TimeZone { get; set; }

        /// <summary>
        /// Device information that will be our best guess as to the OS and model of the
        /// device.
        /// </summary>
        public string DeviceInformation { get; set; }
    }
}
