/*
 * Each row pairs a size and product with a brand and pattern. It carries their names, the
 * product's OTD value, and the active and deleted flags of the brand and pattern, so a lookup can
 * filter on them without another table.
 */
namespace Retread.Mobile.Api.Models
{
    /// <summary> 
    /// This entity represent an entity that encapsulate the combination 
    /// of Tire Size, Brand and Pattern for a retread shop
    /// </summary>
    public partial class RetreadSizeBrandPattern
    {
        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public int SizeId { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string SizeName { get; set; } = null!;

        [Required]
        [Column(TypeName = "INTEGER")]
        public long ProductId { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string ProductComment { get; set; } = null!;

        /// <summary>
        /// ProductOTD is optional and is the only decimal here, stored as TEXT.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public decimal? ProductOTD { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public long BrandId { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string BrandCode { get; set; } = null!;

        [Required]
        [Column(TypeName = "TEXT")]
        public string BrandName { get; set; } = null!;

        [Required]
        [Column(TypeName = "INTEGER")]
        public long PatternId { get; set; }

        /// <summary>
        /// PatternName is the only optional name. The size name, product comment and brand names
        /// are required.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string? PatternName { get; set; }

        /// <summary>
        /// These four flags are separate columns from Deleted below, and setting one does not
        /// change the others.
        /// </summary>
        [Required]
        [Column(TypeName = "INTEGER")]
        public bool IsPatternActive { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public bool IsPatternDeleted { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public bool IsBrandActive { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public bool IsBrandDeleted { get; set; }

        /// <summary>
        /// The shops are listed in one required text value.
        /// </summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public string RetreadShopIds { get; set; } = null!;

        [Required]
        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;
    }
}
