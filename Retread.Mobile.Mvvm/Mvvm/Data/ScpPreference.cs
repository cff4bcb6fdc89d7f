namespace Retread.Mobile.Mvvm.Data
{
    /// <summary> Class ScpPreference. </summary>
    [AutoMap(typeof(Shared.Models.Account.Preference.ScpPreference), ReverseMap = true)]
    public class ScpPreference
    {
        /// <summary>
        /// The stored model generates no Id.
        /// </summary>
        [Key]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        /// <summary>
        /// Required, so null fails the insert, while an empty string passes.
        /// </summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public string ResourceId { get; set; } = null!;

        /// <summary>
        /// There is no [Required], but EF treats a non-nullable string as required, and the stored
        /// model marks it so. Replace the null! initializer before saving.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string Name { get; set; } = null!;

        /// <summary>
        /// Gets or sets the value indicating whether the record is deleted or active.
        /// </summary>
        /// <value>The deleted.</value>
        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        /// <summary>
        /// Gets or sets the value indicating whether the record is active or inactive.
        /// </summary>
        /// <value>The isActive.</value>
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; } = true;

        /// <summary>
        /// Gets or sets the date and time at which the record was last updated.
        /// </summary>
        /// <value>The updatedAt.</value>
        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;
    }
}
