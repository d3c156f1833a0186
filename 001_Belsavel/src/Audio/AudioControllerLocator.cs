/*
 * Service locator for the audio controller: Provide installs an IAudioController, and Resolve
 * falls back to the AudioController singleton until one has been provided.
 */
namespace Belsavel.Audio
{
	public static class AudioControllerLocator
	{
		private static IAudioController _audioController;
		
		static AudioControllerLocator ()
		{			
		}
		
		public static void Provide(IAudioController audioController)
		{
			_audioController = audioController;
		}
		
		public static IAudioController Resolve()
		{
			if (_audioController == null)
			{
				return Singleton<AudioController>.Instance;
			}
			return _audioController;
		}
	}
}
