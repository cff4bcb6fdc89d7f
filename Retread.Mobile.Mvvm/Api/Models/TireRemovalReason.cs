namespace Retread.Mobile.Api.Models
{
    /// <summary> Represents a TireRemovalReason </summary>
    public partial class TireRemovalReason : Damage
    {
        /// <summary>
        /// Stored in the TireRemovalReasons table alongside the inherited Damage columns.
        /// </summary>
        [Required]
        [Column(TypeName = "INTEGER")]
        public bool IsTireRemovalReason { get; set; }
    }
}
