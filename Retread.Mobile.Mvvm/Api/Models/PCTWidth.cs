/*
 * Describes one PCT width with its code, its name and two cushion gum rates per circumference, one
 * in pounds per inch and one in kilograms per millimetre. Each rate is stored separately and is
 * not converted from the other here.
 */
namespace Retread.Mobile.Api.Models
{
    public class PCTWidth
    {
        [Key]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Column(TypeName = "TEXT")]
        public string? PCTWidthCodeJALVIRIA { get; set; }

        [Column(TypeName = "TEXT")]
        public string? Name { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? CushionGumLBPerINCircumference { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? CushionGumKGPerMMCircumference { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; } = true;

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;
    }
}
