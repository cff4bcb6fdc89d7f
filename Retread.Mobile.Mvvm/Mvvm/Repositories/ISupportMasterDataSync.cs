using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>
/// Indicates that the derived type supports master-data (reference/setup data) synchronization
/// using the retread-api /api/setup/sync endpoint.
/// </summary>
internal interface ISupportMasterDataSync : ISupportDataPurge
{
    string StatusMessageKey { get; }
    /// <summary>
    /// Both the token and retryAttempts are optional, defaulting to none and 0.
    /// </summary>
    Task PullAsync(RetreadContext context, CancellationToken cancellationToken = default, int retryAttempts = 0);
}
