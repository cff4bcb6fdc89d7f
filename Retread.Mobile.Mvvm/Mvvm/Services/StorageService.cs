/*
 * Saves, reads and removes casing photos as files named by casing id, such as 42.jpg, under the
 * app data folder. The folder is created only on save, and reading a missing photo gives null.
 */
using Microsoft.Maui.Storage;

namespace Retread.Mobile.Mvvm.Services;

/// <summary>Casing photos, one file per casing id in the CasingPhotos folder of the app's data.</summary>
internal class StorageService : IStorageService
{
    private static string Folder => Path.Combine(FileSystem.AppDataDirectory, "CasingPhotos");

    public async Task SaveCasingPhotoAsync(long id, byte[] photoBytes)
    {
        Directory.CreateDirectory(Folder);
        await File.WriteAllBytesAsync(PhotoPath(id), photoBytes);
    }

    public async Task<byte[]> GetCasingPhotoAsync(long id)
        => File.Exists(PhotoPath(id)) ? await File.ReadAllBytesAsync(PhotoPath(id)) : null!;

    public void RemoveCasingPhoto(long id)
    {
        if (File.Exists(PhotoPath(id)))
        {
            File.Delete(PhotoPath(id));
        }
    }

    public void PurgeCasingPhotos(List<long> casingIds = null!)
    {
        if (!Directory.Exists(Folder))
        {
            return;
        }

        // A null or empty list deletes every file in the folder, whatever its name, while a list
        // deletes only the photos of those ids. File.Delete passes over a photo that does not
        // exist.
        foreach (var file in casingIds is { Count: > 0 } ? casingIds.Select(PhotoPath) : Directory.GetFiles(Folder))
        {
            File.Delete(file);
        }
    }

    private static string PhotoPath(long id) => Path.Combine(Folder, $"{id}.jpg");
}
