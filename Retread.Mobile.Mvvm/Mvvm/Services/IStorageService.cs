namespace Retread.Mobile.Mvvm.Services;

/// <summary>
/// Photos are keyed by casing id, and every member takes that same id.
/// </summary>
public interface IStorageService
{
    /// <summary>
    /// The whole photo is passed in as a byte array.
    /// </summary>
    Task SaveCasingPhotoAsync(long id, byte[] photoBytes);

    /// <summary>
    /// Gets the photo for the specified casing.
    /// </summary>
    /// <param name="id">The casing ID.</param>
    /// <returns>The casing photo or null, if one does not exist.</returns>
    Task<byte[]> GetCasingPhotoAsync(long id);

    /// <summary>
    /// Deletes the photo for the specified casing, if it exists.
    /// </summary>
    /// <param name="id">The casing ID.</param>
    void RemoveCasingPhoto(long id);

    /// <summary>
    /// Deletes all cached casing photos.
    /// </summary>
    /// <param name="casingIds">Optional list of casing IDs to purge. If null or empty, all photos will be purged.</param>
    void PurgeCasingPhotos(List<long> casingIds = null);
}
