using System;
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models.Queries
{
    /// <summary>
    /// Uploads delivery notes, their casings and their e-mails in one call.
    /// </summary>
    public class UploadDeliveryNotesQuery
    {
        /// <summary>
        /// Old name kept for clients that still send LoadTruckNotes; it reads and writes the same
        /// list as DeliveryNotes.
        /// </summary>
        [Obsolete("Please use the DeliveryNotes property going forward")]
        public List<DeliveryNote> LoadTruckNotes
        {
            // Just reads DeliveryNotes, so it holds no separate copy.
            get { return DeliveryNotes; }
            set { DeliveryNotes = value; }
        }

        /// <summary>
        /// This is the delivery note that is to be acknowledged or closed
        /// </summary>
        public List<DeliveryNote> DeliveryNotes { get; set; }

        /// <summary>
        /// Old name kept for clients that still send LoadTruckNoteCasings; it shares its storage
        /// with DeliveryNoteCasings.
        /// </summary>
        [Obsolete("Please use the DeliveryNoteCasings property going forward")]
        public List<DeliveryNoteCasing> LoadTruckNoteCasings
        {
            // Just reads DeliveryNoteCasings, so it holds no separate copy.
            get { return DeliveryNoteCasings; }
            set { DeliveryNoteCasings = value; }
        }
        /// <summary>
        /// Casing lines for the uploaded notes; no default is set, so it may be null.
        /// </summary>
        public List<DeliveryNoteCasing> DeliveryNoteCasings { get; set; }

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

        /// <summary>
        /// This one is aimed to support the use case that allow mark all the delivery note casing as 'delivered'.
        /// </summary>
        public bool MarkAllAsDelivered { get; set; }

        /// <summary>
        /// Flag from the client that the requested delivery date was set to seven days.
        /// </summary>
        public bool IsRequestedDeliveryDateSetToSevenDays { get; set; }

    }
}
