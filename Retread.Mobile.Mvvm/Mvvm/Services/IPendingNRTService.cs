using Retread.Mobile.Api.Models;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// Pending NRT work is one header per retreader site with detail items under it. Details are saved
/// singly and deleted by their own id, and deleting a header deletes its details too. Site, header
/// and detail ids are longs. The barcode lookup takes only a string and no site.
/// </summary>
public interface IPendingNRTService
{
    /// <summary>
    /// Gets the pending NRT casing details for a barcode
    /// </summary>
    /// <param name="barcode">The casing barcode</param>
    /// <returns>The casing details</returns>
    Task<PendingNRTCasingDetails> GetCasingByBarcodeAsync(string barcode);

    /// <summary>
    /// Gets all pending NRT headers for a specific site
    /// </summary>
    /// <param name="siteId">The retreader site ID</param>
    /// <returns>List of pending NRT headers</returns>
    Task<List<PendingNRTHeader>> GetPendingNRTHeadersBySiteAsync(long siteId);

    /// <summary>
    /// Gets a specific pending NRT header by ID
    /// </summary>
    /// <param name="headerId">The header ID</param>
    /// <returns>The pending NRT header or null if not found</returns>
    Task<PendingNRTHeader> GetPendingNRTHeaderByIdAsync(long headerId);

    /// <summary>
    /// Creates a new pending NRT header
    /// </summary>
    /// <param name="request">The header creation request</param>
    /// <returns>The created pending NRT header</returns>
    Task<PendingNRTHeader> CreateNewPendingNRTHeaderAsync(PendingNRTHeaderCreateRequest request);

    /// <summary>
    /// Saves a pending NRT detail item
    /// </summary>
    /// <param name="detail">The detail to save</param>
    /// <returns>True if save was successful</returns>
    Task<bool> SavePendingNRTDetailAsync(PendingNRTDetail detail);

    /// <summary>
    /// Deletes a pending NRT header and all its details
    /// </summary>
    /// <param name="headerId">The header ID to delete</param>
    /// <returns>True if successful</returns>
    Task<bool> DeletePendingNRTHeaderAsync(long headerId);

    /// <summary>
    /// Deletes a pending NRT detail
    /// </summary>
    /// <param name="detailId">The detail ID to delete</param>
    /// <returns>True if successful</returns>
    Task<bool> DeletePendingNRTDetailAsync(long detailId);

    /// <summary>
    /// Marks a pending NRT header as review complete
    /// </summary>
    /// <param name="headerId">The header ID to mark as complete</param>
    /// <returns>True if successful</returns>
    Task<bool> CompleteReviewAsync(long headerId);
}
