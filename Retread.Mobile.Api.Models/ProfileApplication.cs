/*
 * Describes one application inside a profile version by category and sub-category, with optional
 * limits plus lists of pattern mappings and brand mappings. Both lists are nullable, so an absent
 * list reads as null rather than empty.
 */
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models
{
    public class ProfileApplication : BaseActiveApiModel
    {
        public int ProfileApplicationCategoryId { get; set; }
        public int ProfileApplicationSubCategoryId { get; set; }

        public int? AllowanceTypeId { get; set; }
        public int? SizeTypeId { get; set; }
        public bool? AllowRPO { get; set; }
        /// <summary>
        /// MinRTD is a decimal here but an int in ProfileApplicationPCTMapping and
        /// AccountProfileSummary, so copying it there drops any fraction.
        /// </summary>
        public decimal? MinRTD { get; set; }

        public List<ProfileApplicationPCTMapping>? ProfileApplicationPCTMappings { get; set; }
        public List<ProfileApplicationBrandMapping>? ProfileApplicationBrandMappings { get; set; }
    }
}
