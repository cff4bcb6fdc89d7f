/*
 * Holds one line of an inventory snapshot for a shop: the cushion gum or PCT ids, the two
 * favorite-mapping ids, and the stored ComputerStockLevel and ComputerAverageWeight values. It
 * implements INotifyPropertyChanged, but none of its setters raise the event, so callers must call
 * OnPropertyChanged themselves.
 */
using Retread.Mobile.Api.Models;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Retread.Mobile.Mvvm.Data
{
    /// <summary> Represents a PCTInventory Details </summary>
    public class PCTInventorySnapshotDetailLocal : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// This method is public, so any caller can raise the event under any name. With no
        /// argument, CallerMemberName passes the calling member's name.
        /// </summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region properties

        [Key]
        [Required]
        [Column(TypeName = "INTEGER")]
        public long Id { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public long RetreadShopId { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public long SnapshotId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? CushionGumId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? PCTBrandPatternWidthId { get; set; }

        /// <summary>
        /// These mapping ids are optional and are not checked against CushionGumId or
        /// PCTBrandPatternWidthId here.
        /// </summary>
        [Column(TypeName = "INTEGER")]
        public long? RetreadShopFavoritePCTMappingId { get; set; }

        [Column(TypeName = "INTEGER")]
        public long? RetreadShopFavoriteCushionGumMappingId { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? ComputerStockLevel { get; set; }

        [Column(TypeName = "TEXT")]
        public decimal? ComputerAverageWeight { get; set; }

        [Required]
        [Column(TypeName = "INTEGER")]
        public bool WaitingSync { get; set; }

        /// <summary>
        /// A new line starts with IsActive true and Deleted false.
        /// </summary>
        [Required]
        [Column(TypeName = "INTEGER")]
        public bool IsActive { get; set; } = true;

        [Column(TypeName = "INTEGER")]
        public bool Deleted { get; set; } = false;

        [Column(TypeName = "TEXT")]
        [Required]
        public DateTime UpdatedAt { get; set; } = DateTime.Now;

        #endregion properties
    }
}
