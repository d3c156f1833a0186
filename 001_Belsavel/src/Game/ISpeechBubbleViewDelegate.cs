/*
 * Receives a single parameterless tap callback from a speech bubble.
 */
namespace Belsavel.Game
{
    public interface ISpeechBubbleViewDelegate
    {
        void SpeechBubbleTapped();
    }
}
