/*
 * Holds one counted line of an inventory snapshot on the device. It raises PropertyChanged only
 * when Quantity is set, so a bound view follows the count while the other properties change
 * silently.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Retread.Mobile.Mvvm.Data
{
    /// <summary> Represents a PCTInventoryDetail </summary>
    public class PCTInventoryDetailLocal : INotifyPropertyChanged
    {
        #region properties

        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        /// <summary>
        /// EF Core's convention matches this field to Quantity and, by default, writes it directly
        /// when loading rows. Reading from the database therefore raises no PropertyChanged.
        /// </summary>
        private decimal quantity;

        [Required]
        [Column(TypeName = "INTEGER")]
        public long SnapshotId { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal Quantity
        {
            get => quantity;
            // Raises the event on every set, even when the value is unchanged. CallerMemberName
            // supplies "Quantity" as the name.
            set { quantity = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Both ids are optional. Nothing in this class requires exactly one of them to be set.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public long? CushionGumId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? PCTBrandPatternWidthId { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public bool WaitingSync { get; set; }

        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; } = true;

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Column(TypeName = "INTEGER")]
        public bool IsScanReversed { get; set; }

        [Required]
        [Column(TypeName = "TEXT")]
        public byte[] Version { get; set; } = null!;

        [Required]
        [Column(TypeName = "TEXT")]
        public string CreatedBy { get; set; } = null!;

        [Column(TypeName = "TEXT")]
        [Required]
        public DateTime CreatedAt { get; set; } = DateTime.Now;

        [Required]
        [Column(TypeName = "TEXT")]
        public string UpdatedBy { get; set; } = null!;

        [Column(TypeName = "TEXT")]
        [Required]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;

        /// <summary>
        /// Weight has no default, so a new line holds 0.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public decimal Weight { get; set; }

        #endregion properties

        #region implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler? PropertyChanged;

        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // The null-conditional call skips raising the event when nothing has subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion implementation of INotifyPropertyChanged
    }
}
