/*
 * Marks a PCT brand, pattern and width as a favorite of a shop and keeps shop-level data for it:
 * stock, minimum threshold, roll weights, labeling and several codes. Each measure is stored in
 * the form given, with a separate unit string where there is a unit. No value is derived from
 * another in this class.
 */
namespace Retread.Mobile.Api.Models
{
    public class RetreadShopFavoritePCTMapping
    {
        [Key]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? RetreadShopId { get; set; }

        /// <summary>
        /// PCTBrandPatternWidthId is required, while PCTBrandId, PCTPatternId and PCTWidthId below
        /// are optional and are not checked against it.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public long PCTBrandPatternWidthId { get; set; }

        /// <summary>
        /// This flag is nullable, so null leaves hot retreading unset rather than false.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool? IsHotRetreading { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? Stock { get; set; }

        [Column(TypeName = "TEXT")]
        public string? StockUnit { get; set; }

        [Column(TypeName = "INTEGER")]
        public byte? Labeling { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? PCTBrandId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? RetreaderArticleNumber { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? MinimumThreshold { get; set; }

        [Column(TypeName = "TEXT")]
        public string? MinimumThresholdUnit { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? AverageRollWeight { get; set; }

        [Column(TypeName = "TEXT")]
        public string? SAPNumberRALLEVIA { get; set; }

        [Column(TypeName = "TEXT")]
        public string? SAPNumberJALVIRIA { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? LastActivityId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? PCTPatternId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? PCTWidthId { get; set; }

        /// <summary>
        /// The kilogram and pound roll weights are two stored values. Changing one does not update
        /// the other.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public decimal? NominalRollWeightKg { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? NominalRollWeightLbs { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? kgperm { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? lbperft { get; set; }

        /// <summary>
        /// OTDmm is a decimal and OTD32nd an int, kept as two separate values.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public decimal? OTDmm { get; set; }

        [Column(TypeName = "INTEGER")]
        public int? OTD32nd { get; set; }

        /// <summary>
        /// IsActive has no initializer, so a new object starts inactive.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Column(TypeName = "TEXT")]
        public string? SS { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;
    }
}
