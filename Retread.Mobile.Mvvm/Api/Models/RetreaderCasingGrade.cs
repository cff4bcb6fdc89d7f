/*
 * Describes one casing grade of a retreader as a SQLite row mapped both ways to
 * RetreaderCasingGradeDto. A class of the same name in Retread.Mobile.Mvvm.Data maps to the same
 * DTO.
 */
using Retread.Mobile.Shared.Models.Entities;

namespace Retread.Mobile.Api.Models
{
    /// <summary>Casing Grades for Retreader used to filter Retreader Services.</summary>
    [AutoMap(typeof(RetreaderCasingGradeDto), ReverseMap = true)]
    public class RetreaderCasingGrade
    {
        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Column(TypeName = "TEXT")]
        [Required]
        public string Grade { get; set; } = null!;

        [Column(TypeName = "INTEGER")]
        [Required]
        public int RetreaderId { get; set; }

        [Column(TypeName = "TEXT")]
        [Required]
        public string Description { get; set; } = null!;

        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; }

        /// <summary>
        /// UpdatedAt has no initializer, so a new grade holds DateTime.MinValue until set.
        /// </summary>
        [Column(TypeName = "TEXT")]
        [Required]
        public DateTime UpdatedAt { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; }
    }
}
