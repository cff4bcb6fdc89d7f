/*
 * Queue payload for a receiving-session email: the shop and user, received and session dates, the
 * email recipients, subject and body, plus a time zone and language code.
 */
using System;

namespace Retread.Mobile.Api.Models.Messages
{
    public class ReceivingEmailQueueMessage
    {
        public long RetreadShopId { get; set; }

        public long UserId { get; set; }

        public DateTime ReceivedDate { get; set; }

        public DateTime SessionClientDate { get; set; }

        public string EmailRecipients { get; set; }

        public string EmailSubject { get; set; }

        public string EmailBody { get; set; }

        public string TimeZone { get; set; }

        public string LanguageCode { get; set; }
    }
}
