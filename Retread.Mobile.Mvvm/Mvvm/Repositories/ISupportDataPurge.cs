namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>
/// Indicates that the derived type contains space-consuming data that should be purged
/// when it's no longer needed.
/// </summary>
internal interface ISupportDataPurge
{
    /// <summary>
    /// Lets callers tell user data apart from other purgeable data before calling PurgeAsync.
    /// </summary>
    bool IsUserData { get; }
    Task PurgeAsync();
}
