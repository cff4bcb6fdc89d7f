/*
 * Summarises profile limits for an account, or for one of its locations, under a composite key.
 */
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models
{
    public class AccountProfileSummary
    {
        /// <summary>
        /// Id is computed on every read and its setter discards input, so it always follows the two
        /// ids. For example, AccountId 42 with no location gives "42", and with AccountLocationId 7
        /// gives "42:7".
        /// </summary>
        public string Id { get => $"{AccountId}{(AccountLocationId.HasValue ? $":{AccountLocationId}" : string.Empty)}"; set { } }
        public long AccountId { get; set; }
        public long? AccountLocationId { get; set; }
        public int? ProfileVersionId { get; set; }
        public List<int>? ValidBrandIds { get; set; }
        public List<int>? ValidSizeIds { get; set; }
        public List<int>? ValidPatternIds { get; set; }
        public List<int>? RestrictedNRTReasonIds { get; set; }

        public int? CasingAgeInMonthsMax { get; set; }
        public int? TimesRetreadMaxLifetime { get; set; }

        public int? MinRTD { get; set; }

        public bool AllowRPO { get; set; }
    }
}
