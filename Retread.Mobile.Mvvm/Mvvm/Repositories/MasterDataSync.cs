using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Retread.Mobile.Api.Models;
using Retread.Mobile.Api.Models.Constants;
using Retread.Mobile.Mvvm.Data;
using Retread.Mobile.Mvvm.Models;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Mvvm.Repositories;

/// <summary>
/// Pulls one master-data set from the API (POST api/setup/sync/{set}) into its local table: the
/// rows updated after the set's delta token, page after page, each written over the stored row of
/// its key (a row the server deleted comes with Deleted set). The token, kept in SyncMetadata under
/// the set's name, then becomes the newest UpdatedAt received, so the next pull asks only for what
/// changed since. The rows and the token are saved together, so a pull that fails keeps the old
/// token.
/// </summary>
internal sealed class MasterDataSync<T>(
    string set,
    string statusMessageKey,
    bool isUserData,
    IHttpClientManager httpClientManager,
    IDbContextFactory<RetreadMobileDbContext> dbFactory) : ISupportMasterDataSync
    where T : class
{
    private static readonly PropertyInfo UpdatedAt = typeof(T).GetProperty(nameof(BaseApiModel.UpdatedAt))!;

    public string StatusMessageKey => statusMessageKey;

    public bool IsUserData => isUserData;

    public async Task PullAsync(RetreadContext context, CancellationToken cancellationToken = default, int retryAttempts = 0)
    {
        await using var db = await dbFactory.CreateDbContextAsync(cancellationToken);
        var metadata = await db.SyncMetadata.FindAsync([set], cancellationToken);
        var request = new PagedAPIRequest
        {
            UpdatedAfter = metadata?.DeltaToken,
            GetTotalRecordCount = true,
            PageOffset = 0,
            PageSize = Limits.MaxPageSize,
        };
        var newest = metadata?.DeltaToken;
        var received = 0;
        bool more;
        do
        {
            var page = await httpClientManager.Post<PagedAPIResponse<T>, PagedAPIRequest>($"api/setup/sync/{set}", request, retryAttempts, cancellationToken);
            if (!page.IsSuccess)
            {
                throw new InvalidOperationException($"Sync of {set} refused: {page.ErrorCode} {page.ErrorMessage}");
            }

            db.AddRange(page.Data);
            received += page.Data.Count;
            foreach (var row in page.Data)
            {
                var updatedAt = new DateTimeOffset((DateTime)UpdatedAt.GetValue(row)!);
                newest = newest > updatedAt ? newest : updatedAt;
            }

            // The server may answer smaller pages than asked for; its total says when all came.
            more = page.Data.Count > 0 && (page.TotalRecords is int total ? received < total : page.Data.Count == page.PageSize);
            request.PageOffset++;
        }
        while (more);

        if (metadata == null)
        {
            db.SyncMetadata.Add(new MasterDataSyncMetadata { Id = set, DeltaToken = newest });
        }
        else
        {
            metadata.DeltaToken = newest;
        }

        await db.SaveChangesAsync(cancellationToken);
    }

    public async Task PurgeAsync()
    {
        await using var db = await dbFactory.CreateDbContextAsync();
        await db.Set<T>().ExecuteDeleteAsync();
        await db.SyncMetadata.Where(x => x.Id == set).ExecuteDeleteAsync();
    }
}
