/*
 * Plays sound effects by file name and returns nodes that can stop them.
 */
namespace Belsavel.Audio
{
    public interface IAudioController
    {
        IAudioNode PlaySFX(string filename, float volume = 1f, float delay = 0f);
    }

    public interface IAudioNode
    {
        void Stop();
    }
}
