namespace Retread.Mobile.Api.Models
{
    /// <summary> Represents a Wheel type </summary>
    [AutoMap(typeof(Shared.Models.WorkOrder.Entities.WheelType), ReverseMap = true)]
    public partial class WheelType
    {
        /// <summary>
        /// The stored model generates no Id, so rows keep the Id they arrive with.
        /// </summary>
        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        /// <summary>Wheel type name</summary>
        [Required]
        [Column(TypeName = "TEXT")]
        public string Name { get; set; } = null!;

        /// <summary>
        /// Starts true on construction, so a false must be set explicitly.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; } = true;

        /// <summary>Indicates whether the wheel type is deleted or not</summary>
        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Required]
        [Column(TypeName = "TEXT")]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;
    }
}
