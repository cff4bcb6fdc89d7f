/*
 * A PCT tread pattern with its display name, unique name and code, its brand id, name and code,
 * and its intermodal and major flags.
 */
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models
{
    public class PCTPatternMapping : BaseActiveApiModel
    {
        public string DisplayName { get; set; }
        public string UniqueName { get; set; }
        public bool IsIntermodal { get; set; }
        public string PCTPatternCode { get; set; }
        public long PCTBrandId { get; set; }
        public string PCTBrandName { get; set; }
        public string PCTBrandCode { get; set; }
        public bool IsMajor { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can add shop ids without first checking for null.
        /// </summary>
        public List<long> RetreadShopIds { get; set; } = new List<long>();
    }
}
