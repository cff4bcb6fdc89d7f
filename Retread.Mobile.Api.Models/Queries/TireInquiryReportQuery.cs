using System.Collections.Generic;
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Api.Models.Queries
{
    /// <summary>
    /// Asks for a tire inquiry report on the given casings, sent by e-mail in the chosen format and
    /// in the device's time zone and language.
    /// </summary>
    public class TireInquiryReportQuery
    {

        /// <summary>
        /// List of casing id to search
        /// </summary>
        public List<long> CasingIds { get; set; }

        /// <summary>
        /// Current local time
        /// </summary>
        public System.DateTime CurrentLocalDateTime { get; set; }

        /// <summary>
        /// Recipients of the email separated by ,
        /// </summary>
        public string EmailRecipients { get; set; }

        /// <summary>
        /// EmailSubject
        /// </summary>
        public string EmailSubject { get; set; }

        /// <summary>
        /// Email body
        /// </summary>
        public string EmailBody { get; set; }

        /// <summary>
        /// Export format
        /// </summary>
        public ReportFormat? ReportFormat { get; set; }

        /// <summary>
        /// This is the device timezone
        /// </summary>
        /// <remarks>
        /// See TimeZoneInfoSearch.Windows for example values.
        /// </remarks>
        public string TimeZone { get; set; }

        /// <summary>
        /// This is the language used by the mobile to select the language for the top message
        /// </summary>
        public string LanguageCode { get; set; }
    }
}
