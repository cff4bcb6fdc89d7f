namespace Retread.Mobile.Mvvm.Data
{
    /// <summary>
    /// A row of the table in which EF Core records each applied migration.
    /// </summary>
    public class MigrationHistory
    {
        public string MigrationId { get; set; } = null!;

        public string? ProductVersion { get; set; }
    }
}
