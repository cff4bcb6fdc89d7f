using System;
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models
{
    /// <summary>
    /// Casing details returned by a tire inquiry, with tread and repair data.
    /// </summary>
    public class TireInquiryCasing : Casing
    {
        public DateTime? RequestDeliveryDate { get; set; }

        public long? AppliedPCTPatternId { get; set; }

        public long? AppliedPCTWidthId { get; set; }

        /// <summary>
        /// Asks the service to add one to the times-capped count when this record is saved.
        /// </summary>
        public bool ShouldIncrementTimesCapped { get; set; }

        public string RetreadDOT { get; set; }
        /// <summary>
        /// Null when no repairs were sent.
        /// </summary>
        public List<RepairDetail> RepairDetails { get; set; }
        public string FinishedGoodItemTwoOrThreePartCode { get; set; }
        /// <summary>
        /// Null means not stated, which is different from false.
        /// </summary>
        public bool? HasPreprintedLogoOnLabel { get; set; }
        /// <summary>
        /// If Stage is provided on Inquiry Ex the returning of casing should also add \ update stage on the Casing.
        /// </summary>
        public DateTime? StageDate { get; set; }
    }
}
