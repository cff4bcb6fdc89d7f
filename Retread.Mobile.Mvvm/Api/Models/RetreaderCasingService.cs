namespace Retread.Mobile.Api.Models
{
    /// <summary>Class RetreaderCasingService. </summary>
    [AutoMap(typeof(Shared.Models.Customer.Entities.RetreaderCasingServiceDto), ReverseMap = true)]
    public class RetreaderCasingService
    {
        /// <summary>Gets or sets the identifier.</summary>
        /// <value>The identifier.</value>
        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public int Id { get; set; }

        /// <summary>Gets or sets the name of the retreader casing service.</summary>
        /// <value>The name of the retreader casing service.</value>
        [Required]
        [Column(TypeName = "TEXT")]
        public string ServiceName { get; set; } = null!;

        /// <summary>Gets or sets the retreader identifier.</summary>
        /// <value>The retreader identifier.</value>
        [Required]
        [Column(TypeName = "INTEGER")]
        public int RetreaderId { get; set; }

        /// <summary>Gets or sets the service category id.</summary>
        /// <value>The service category id.</value>
        [Required]
        [Column(TypeName = "INTEGER")]
        public byte ServiceCategoryId { get; set; }

        /// <summary>Gets or sets the item number.</summary>
        /// <value>The item number.</value>
        [Column(TypeName = "TEXT")]
        public string? ItemNumber { get; set; }

        /// <summary>Gets or sets a value indicating whether this instance is active.</summary>
        /// <value><c>true</c> if this instance is active; otherwise, <c>false</c>.</value>
        [Required]
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; }

        /// <summary>
        /// No initializer, so UpdatedAt and CreatedAt stay DateTime.MinValue until the caller sets
        /// them. [Required] adds nothing on a value type.
        /// </summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; }

        /// <summary>
        /// The null! initializer leaves Version null on a new instance, and nothing here fills it.
        /// </summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public byte[] Version { get; set; } = null!;

        /// <summary>
        /// Required in the stored model. The null! initializer only quiets the compiler, so a row
        /// saved without CreatedBy or UpdatedBy fails the NOT NULL constraint.
        /// </summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public string CreatedBy { get; set; } = null!;

        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime CreatedAt { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string UpdatedBy { get; set; } = null!;
    }
}
