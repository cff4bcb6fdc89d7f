using System;
using System.Collections.Generic;


namespace Retread.Mobile.Api.Models.Queries
{
    /// <summary>
    /// Uploads one receiving session: the casings received and the report e-mail details that go
    /// with them.
    /// </summary>
    public class UploadReceivingSessionQuery
    {
        /// <summary>
        /// The Primary Key of the RetreadShop that is receiving this WorkOrder.
        /// This is the "ReceivedAt" field of TCTD_DeliveryNote
        /// </summary>
        public long RetreadShopId { get; set; }

        /// <summary>
        /// Device information that initiated the session
        /// </summary>
        public string DeviceInformation { get; set; }

        /// <summary>
        /// Email Recipients of the report email
        /// </summary>
        public string EmailRecipients { get; set; }

        /// <summary>
        /// Email Subject
        /// </summary>
        public string EmailSubject { get; set; }

        /// <summary>
        /// Email Body
        /// </summary>
        public string EmailBody { get; set; }

        /// <summary>
        /// Current local time
        /// </summary>
        public DateTime CurrentLocalDateTime { get; set; }

        /// <summary>
        /// This is the device timezone
        /// </summary>
        /// <remarks>
        /// See TimeZoneInfoSearch.Windows for example values.
        /// </remarks>
        public string TimeZone { get; set; }

        /// <summary>
        /// the rule of 7days for requestDeliveryDate has been achieved
        /// </summary>
        public bool IsRequestedDeliveryDateSetToSevenDays { get; set; }

        /// <summary>
        /// This is a list of Casings which were received in this session
        /// </summary>
        public List<ReceivingSessionCasing> ReceivedCasings { get; set; } = [];
    }
}
