/*
 * Describes one retreader casing grade, mapped both ways to RetreaderCasingGradeDto like the
 * same-named class in Retread.Mobile.Api.Models. Here, Deleted starts false and UpdatedAt starts
 * at the device's local time.
 */
namespace Retread.Mobile.Mvvm.Data
{
    /// <summary> Represents a RetreaderCasingGrade </summary>
    [AutoMap(typeof(RetreaderCasingGradeDto), ReverseMap = true)]
    public class RetreaderCasingGrade // RetreaderCasingGrades
    {
        #region properties

        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        /// <summary>
        /// Grade and Description are required strings that start as null until set.
        /// </summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public string Grade { get; set; } = null!;

        [Required]
        [Column(TypeName = "INTEGER")]
        public int RetreaderId { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string Description { get; set; } = null!;

        /// <summary>
        /// IsActive has no initializer, so a new grade starts inactive.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; }

        /// <summary>Indicates whether the grade is deleted or not</summary>
        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;

        #endregion properties
    }
}
