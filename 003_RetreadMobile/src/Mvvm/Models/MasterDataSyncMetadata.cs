namespace Retread.Mobile.Mvvm.Models
{
    /// <summary>
    /// Singleton entity that stores the OData delta token for incremental master data synchronization.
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
        /// Gets or sets the OData delta link token.
        /// Null when no delta sync has been performed yet.
        /// </summary>
        [Column(TypeName = "TEXT")]
        public DateTimeOffset? DeltaToken { get; set; }
    }
}
