/*
 * Describes one cushion gum item with its display name, two code numbers kept as text, and nominal
 * weights in both kilograms and pounds. Each weight is stored separately and is not converted from
 * the other here.
 */
using Retread.Mobile.Api.Models;
using Retread.Mobile.Mvvm.Resources.Strings;

namespace Retread.Mobile.Api.Models
{
    public class CushionGum
    {
        [Key]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public string DisplayName { get; set; } = null!;

        [Column(TypeName = "TEXT")]
        public string? SAPNumberRALLEVIA { get; set; }

        [Column(TypeName = "TEXT")]
        public string? SAPNumberJALVIRIA { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? NominalWeightKg { get; set; }

        [Column(TypeName = "TEXT")]
        public string UniqueCode { get; set; } = null!;

        [Required]
        [Column(TypeName = "TEXT")]
        public decimal? NominalWeightLbs { get; set; }

        /// <summary>
        /// A new instance starts active, not deleted, and stamped with the device's local time.
        /// Values loaded from the database replace these.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; } = true;

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;
    }
}
