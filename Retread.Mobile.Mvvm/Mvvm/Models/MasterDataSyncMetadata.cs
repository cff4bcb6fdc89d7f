namespace Retread.Mobile.Mvvm.Models
{
    /// <summary>
    /// One row per master-data set (keyed by its name) that stores the delta token for incremental master data synchronization.
    /// </summary>
    [Table(nameof(MasterDataSyncMetadata))]
    public class MasterDataSyncMetadata
    {
        /// <summary>
        /// Gets or sets the primary key.
        /// </summary>
        [Key]
        public string Id { get; set; } = null!;

        /// <summary>
        /// Gets or sets the delta token: the newest UpdatedAt received for the set.
        /// Null when no delta sync has been performed yet.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public DateTimeOffset? DeltaToken { get; set; }
    }
}
