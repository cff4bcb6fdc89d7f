/*
 * Plays sounds bundled in the app package, reading each file into memory on first request and
 * keeping it in a static cache shared by all instances, so later plays skip the file read.
 */
using Plugin.Maui.Audio;
using Retread.Mobile.Mvvm.Services;

namespace Retread.Mobile.Services;

public class CustomAudioPlayer : ICustomAudioPlayer
{
    static readonly Dictionary<string, MemoryStream> _audioFiles = [];

    public async Task Play(string fileName)
    {
        if (!_audioFiles.TryGetValue(fileName, out MemoryStream? audioStream))
        {
            Stream soundFile = await FileSystem.OpenAppPackageFileAsync(fileName);
            audioStream = new MemoryStream();
            await soundFile.CopyToAsync(audioStream);
            await soundFile.DisposeAsync();

            _audioFiles.Add(fileName, audioStream);
        }
        
        // Copying leaves the stream positioned at its end, so it is rewound before every play to
        // start the sound from the beginning.
        audioStream.Position = 0;

        AudioManager.Current.CreatePlayer(audioStream).Play();
    }
}
