/*
 * Describes one printer of a retread shop, with a name, an address string and a label format
 * number.
 */
namespace Retread.Mobile.Api.Models
{
    public class RetreadShopPrinter
    {
        //Primary key
        [Key]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Column(TypeName = "INTEGER")]
        public long RetreadShopId { get; set; }

        [Column(TypeName = "TEXT")]
        public string? Name { get; set; }

        /// <summary>
        /// The address is a free string. Nothing here checks its form.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public string? IPAddress { get; set; }

        /// <summary>
        /// LabelFormat is a plain int.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public int LabelFormat { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;
    }
}
