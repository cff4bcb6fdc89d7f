namespace Retread.Mobile.Api.Models
{
    /// <summary> Class Translation. </summary>
    [AutoMap(typeof(Shared.Models.Translation.Entities.Translation), ReverseMap = true)]
    public class Translation
    {
        /// <summary>The id.</summary>
        [Key]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        /// <summary>LocaleId</summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public string LocaleId { get; set; } = null!;

        /// <summary> ResourceId</summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public string ResourceId { get; set; } = null!;

        /// <summary>Translation value</summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public string Value { get; set; } = null!;

        /// <summary>
        /// Gets or sets the date and time at which the record was last updated.
        /// </summary>
        /// <value>The updatedAt.</value>
        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;

        /// <summary>Indicates Is Deleted</summary>
        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        /// <summary>
        /// The stored model keys only on Id, with no unique index on LocaleId and ResourceId. One
        /// pair can therefore have several rows, and a lookup must pick one. ResourceType,
        /// MasterDataCodeId and ResourceSet are optional.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string? ResourceType { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? MasterDataCodeId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? ResourceSet { get; set; }
    }
}
