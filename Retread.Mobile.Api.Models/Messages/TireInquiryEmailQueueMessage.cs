/*
 * Queue payload for emailing a tire inquiry report over a list of casing ids in a chosen format,
 * with the user, client date, email text, time zone and language code.
 */
using System;
using System.Collections.Generic;
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Api.Models.Messages
{
    public class TireInquiryEmailQueueMessage
    {

        public List<long> CasingIds { get; set; }

        public ReportFormat ReportFormat { get; set; }

        public long UserId { get; set; }

        public DateTime ClientDate { get; set; }

        public string EmailRecipients { get; set; }

        public string EmailSubject { get; set; }

        public string EmailBody { get; set; }

        public string TimeZone { get; set; }

        public string LanguageCode { get; set; }
    }
}
