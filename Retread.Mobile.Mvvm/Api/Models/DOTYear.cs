namespace Retread.Mobile.Api.Models
{
    /// <summary> Class DOTYear. </summary>
    [AutoMap(typeof(Shared.Models.Casing.Entities.DOTYear), ReverseMap = true)]
    public class DOTYear
    {
        /// <summary>The id.</summary>
        [Key]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        /// <summary>The year yyyy.</summary>
        [Column(TypeName = "TEXT")]
        public string? YearYYYY { get; set; }

        /// <summary>The display dot year.</summary>
        [Column(TypeName = "TEXT")]
        public string? DisplayDOTYear { get; set; }

        /// <summary>The deleted.</summary>
        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; }

        /// <summary>
        /// Gets or sets the date and time at which the record was last updated.
        /// </summary>
        /// <value>The updatedAt.</value>
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; }
    }
}
