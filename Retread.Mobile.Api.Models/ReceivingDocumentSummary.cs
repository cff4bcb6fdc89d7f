/*
 * Summarises one receiving document: its type, number and date, the account and location, the
 * origin and destination shops, and counts of received and total casings.
 */
using System;
using System.Collections.Generic;
using Retread.Mobile.Api.Models.Constants;

namespace Retread.Mobile.Api.Models
{
    public class ReceivingDocumentSummary : BaseActiveApiModel
    {
        public ReceivingDocumentType DocumentType { get; set; }
        public string DocumentNumber { get; set; }
        public DateTime? DocumentDate { get; set; }
        public long? AccountId { get; set; }
        public long? AccountLocationId { get; set; }
        public int ReceivedCasings { get; set; }
        public int TotalCasings { get; set; }
        public long? OriginShopId { get; set; }
        public long? DestinationShopId { get; set; }
        /// <summary>
        /// Both casing lists start empty, so callers can read them or add to them without checking
        /// for null.
        /// </summary>
        public List<ReceivingCasingSummary> PendingCasings { get; set; } = new List<ReceivingCasingSummary>();
        public List<ReceivingCasingSummary> Casings { get; set; } = new List<ReceivingCasingSummary>();
    }
}
