// Stand-in for Plugin.Maui.Audio: players for sound data. The Device has no speaker: a player
// reads its sound to the end and names it on the error output.
namespace Plugin.Maui.Audio;

public interface IAudioManager
{
    IAudioPlayer CreatePlayer(Stream audioStream);
}

public interface IAudioPlayer
{
    void Play();
}

public class AudioManager : IAudioManager
{
    public static IAudioManager Current { get; } = new AudioManager();

    public IAudioPlayer CreatePlayer(Stream audioStream) => new AudioPlayer(audioStream);

    sealed class AudioPlayer(Stream audioStream) : IAudioPlayer
    {
        /// <summary>
        /// Plays from the stream's position to its end; a WAV file gives its length in seconds.
        /// </summary>
        public void Play()
        {
            using var sound = new MemoryStream();
            audioStream.CopyTo(sound);
            var bytes = sound.ToArray();
            Console.Error.WriteLine($"(sound: {bytes.Length} bytes{WavLength(bytes)})");
        }

        static string WavLength(byte[] bytes)
        {
            // A plain RIFF/WAVE file: byte rate at offset 28, then the "data" chunk's size.
            if (bytes.Length < 44 || System.Text.Encoding.ASCII.GetString(bytes, 0, 4) != "RIFF"
                || System.Text.Encoding.ASCII.GetString(bytes, 8, 4) != "WAVE")
            {
                return "";
            }

            int byteRate = BitConverter.ToInt32(bytes, 28);
            for (int i = 12; i + 8 <= bytes.Length; i += 8 + BitConverter.ToInt32(bytes, i + 4))
            {
                if (System.Text.Encoding.ASCII.GetString(bytes, i, 4) == "data" && byteRate > 0)
                {
                    return $", {BitConverter.ToInt32(bytes, i + 4) / (double)byteRate:0.##} s";
                }
            }

            return "";
        }
    }
}
