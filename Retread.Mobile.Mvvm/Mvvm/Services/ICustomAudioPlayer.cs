/*
 * Plays an audio file named by a string, awaited as a Task.
 */
namespace Retread.Mobile.Mvvm.Services;

public interface ICustomAudioPlayer
{
    Task Play(string fileName);
}
