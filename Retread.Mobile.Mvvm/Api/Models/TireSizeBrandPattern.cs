/*
 * Each row ties a size and product to a brand and pattern, with their names and flags stored on
 * the row. It also holds text lists of product groups and shops, and a flag for the retreader size
 * group. Unlike RetreadSizeBrandPattern, its ids are ints and PatternName is required.
 */
namespace Retread.Mobile.Api.Models
{
    /// <summary> Represent a TireSizeBrandPattern </summary>
    public partial class TireSizeBrandPattern
    {
        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        /// <summary>
        /// SizeId, ProductId, BrandId and PatternId are required ints that hold 0 until set.
        /// </summary>
        [Required]
        [Column(TypeName = "INTEGER")]
        public int SizeId { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string SizeName { get; set; } = null!;

        [Required]
        [Column(TypeName = "INTEGER")]
        public int ProductId { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public int BrandId { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string BrandCode { get; set; } = null!;

        [Required]
        [Column(TypeName = "TEXT")]
        public string BrandName { get; set; } = null!;

        [Required]
        [Column(TypeName = "INTEGER")]
        public int PatternId { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string PatternName { get; set; } = null!;

        /// <summary>
        /// The four flags have no initializer, so they start false.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsPatternActive { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool IsPatternDeleted { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool IsBrandActive { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool IsBrandDeleted { get; set; }

        /// <summary>
        /// Each list is one required text value. Nothing here splits it.
        /// </summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public string ProductGroupIds { get; set; } = null!;

        [Required]
        [Column(TypeName = "TEXT")]
        public string RetreadShopIds { get; set; } = null!;

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        /// <summary>Indicates whether [Size is in Retreader size group].</summary>
        [Column(TypeName = "INTEGER")]
        public bool IsSizeInRetreaderSizeGroup { get; set; }

        /// <summary>
        /// UpdatedAt starts at the device's local time.
        /// </summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;
    }
}
