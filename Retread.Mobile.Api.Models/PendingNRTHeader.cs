/*
 * Header for a pending batch that belongs to one shop and one account. It records who started and
 * who completed the batch, a numeric status, a reference number and its detail lines.
 */
using System;
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models
{
    public class PendingNRTHeader : BaseActiveApiModel
    {
        public long RetreadShopId { get; set; }
        public long AccountId { get; set; }
        public long? AccountLocationId { get; set; }
        public string StartedBy { get; set; }
        public DateTime StartedDate { get; set; }
        public string CompletedBy { get; set; }
        /// <summary>
        /// Only the completion date is nullable, so StartedDate always holds a value.
        /// </summary>
        public DateTime? CompletedDate { get; set; }
        public int Status { get; set; }
        public int? ReferenceNumber { get; set; }

        public List<PendingNRTDetail> Details { get; set; }
    }
}
