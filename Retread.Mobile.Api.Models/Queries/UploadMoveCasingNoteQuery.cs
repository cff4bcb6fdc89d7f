using System;
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models.Queries
{
    /// <summary>
    /// Uploads the move of casings on one delivery note, along with its e-mail and device details.
    /// </summary>
    public class UploadMoveCasingNoteQuery
    {
        /// <summary>
        /// This is the delivery note that is to be acknowledged or closed
        /// </summary>
        public long DeliveryNoteId { get; set; }

        /// <summary>
        /// This is the email to send from the dealer
        /// </summary>
        public List<DeliveryNoteEmailReportHistory> Email { get; set; }
        
        /// <summary>
        /// Device information that will be our best guess as to the OS and model of the
        /// device scanning the Casings.
        /// </summary>
        public string DeviceInformation { get; set; }

        /// <summary>
        /// This is the device timezone
        /// </summary>
        /// <remarks>
        /// See TimeZoneInfoSearch.Windows for example values.
        /// </remarks>
        public string TimeZone { get; set; }
    }
}
