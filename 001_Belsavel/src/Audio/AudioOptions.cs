/*
 * Playback settings for AudioNode.Play: a delay and a start position.
 */
namespace Belsavel.Audio
{
	public class AudioOptions
	{
		public float delay;
		public float startTime;
		
		public AudioOptions ()
		{
		}
	}
}
