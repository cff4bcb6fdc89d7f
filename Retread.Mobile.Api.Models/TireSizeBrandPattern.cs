/*
 * Describes tire products by size, brand and pattern. TireSizeBrandPattern flattens all three with
 * their ids, names and active and deleted flags, plus product group and shop links. TirePattern,
 * TireBrand and TireSize each carry one of those parts alone.
 */
using System.Collections.Generic;

namespace Retread.Mobile.Api.Models
{
    public class TireSizeBrandPattern : BaseApiModel
    {
        /// <summary>
        /// Ids here are int, whereas RetreadSizeBrandPattern uses long for the brand, pattern and
        /// product ids.
        /// </summary>
        public int ProductId { get; set; }

        public int SizeId { get; set; }
        public string SizeName { get; set; }

        public int BrandId { get; set; }
        public string BrandName { get; set; }
        public string BrandCode { get; set; }

        public int PatternId { get; set; }
        public string PatternName { get; set; }

        // Brand Information
        public bool IsBrandActive { get; set; }

        // Pattern Information
        public bool IsPatternActive { get; set; }
        public bool IsPatternDeleted { get; set; }

        public bool IsBrandDeleted { get; set; }

        /// <summary>
        /// The two lists below have no initializer, so they are null until assigned, unlike the
        /// shop id list in RetreadSizeBrandPattern.
        /// </summary>
        public bool IsSizeInRetreaderSizeGroup { get; set; }

        // List of all the primary product groups this size is associated with.
        public List<int> ProductGroupIds { get; set; }

        // List of Ids that this SizeBrandPattern is linked too \ Associated with.
        public List<long> RetreadShopIds { get; set; }
    }

    /// <summary>
    /// These three smaller classes repeat the matching fields of TireSizeBrandPattern under the
    /// same names, so values can be copied across by name.
    /// </summary>
    public class TirePattern
    {
        public int PatternId { get; set; }
        public string PatternName { get; set; }
        public bool IsPatternActive { get; set; }
        public bool IsPatternDeleted { get; set; }
    }

    public class TireBrand
    {
        public int BrandId { get; set; }
        public string BrandName { get; set; }
        public string BrandCode { get; set; }
        public bool IsBrandActive { get; set; }
        public bool IsBrandDeleted { get; set; }
    }
    
    public class TireSize
    {
        public int SizeId { get; set; }
        public string SizeName { get; set; }
    }
}
