namespace Retread.Mobile.Api.Models
{
    /// <summary> Class Language. </summary>
    [AutoMap(typeof(Shared.Models.Language.Entities.Language), ReverseMap = true)]
    public class Language
    {
        /// <summary>The id.</summary>
        [Key]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        /// <summary>LocaleId</summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public string LocaleId { get; set; } = null!;

        /// <summary>
        /// Gets or sets the date and time at which the record was last updated.
        /// </summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;

        /// <summary>Indicates Is Deleted</summary>
        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        /// <summary>DisplayLocaleName</summary>
        [Column(TypeName = "TEXT")]
        public string? DisplayLocaleName { get; set; }
    }
}
