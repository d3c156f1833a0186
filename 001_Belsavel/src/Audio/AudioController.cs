/*
 * Plays background music through one dedicated audio node and sound effects through a new node per
 * call, scaling each by a master volume for its channel. Nodes come from an object pool when one
 * is available; otherwise a new child GameObject is built. Nodes join and leave the shared effect
 * set through RegisterAudioNode and UnregisterAudioNode, and the master-volume and stop-all loops
 * walk that set. Clips are cached by filename, with ".wav" added to names that have no extension,
 * and can be fetched asynchronously through the asset manager. Start seeds the cache with the
 * intro clip, builds the music node and restores the saved music volume before anything plays.
 */
using UnityEngine;
using System.Collections;
using Belsavel.Core;
using Belsavel.Core.AppConstants;
using Belsavel.Core.GameContext;
using System.Collections.Generic;

namespace Belsavel.Audio
{
	public class AudioController : Singleton<AudioController>, IAudioController
	{
		#region IAudioController
		/// <summary>
		/// Explicit interface member that forwards to the public PlaySFX, so callers going through
		/// IAudioController get the same checks and the same node, typed as the interface.
		/// </summary>
		IAudioNode IAudioController.PlaySFX (string filename, float volume, float delay)
		{
			return PlaySFX (filename, volume, delay);
		}
		#endregion
		
		/// <summary>
		/// One shared instance is handed to every zero-delay play. Because it is a class, any
		/// change made to it would reach every later play that uses it.
		/// </summary>
		private static AudioOptions DEFAULT_AUDIO_OPTIONS = new AudioOptions () { delay = 0.0f, startTime = 0.0f };
		
		private HashSet<AudioNode> _availableSFXSources = new HashSet<AudioNode> ();
		private AudioNode _sourceMusic;
		private Dictionary<string, AudioClip> _cacheClips = new Dictionary<string, AudioClip> ();
		
		private float _masterVolumeMusic = 1.0f;
		private float _masterVolumeSFX = 1.0f;
		/// <summary>
		/// Maps an effect filename to the frame on which PlaySFXNoOverlap last played it; a missing
		/// key reads as frame 0.
		/// </summary>
		private Dictionary<string, int> _lastPlayedSFX = new Dictionary<string, int>();
		/// <summary>
		/// Playback position per music filename. StopBGMusic records it, and PlayBGMusic reads it
		/// back when asked to resume.
		/// </summary>
		private Dictionary<string, float> _lastMusicTime = new Dictionary<string, float> ();
		
		public AudioClip introMusic;
		public int audioNodePoolLimit;
		
		private const string MASTER_VOLUME_MUSIC = "MasterVolumeMusic";
		
		public float MasterVolumeMusic {
			get { return _masterVolumeMusic; }
		}
		
		public float MasterVolumeSFX {
			get { return _masterVolumeSFX; }
		}
		
		private void Start ()
		{
			_cacheClips.Clear ();
			_availableSFXSources.Clear ();
			
			if (introMusic != null) {
				// The key is normalised the same way as later lookups, so an intro clip named
				// "theme" is cached under "theme.wav".
				var filename = ValidateAudioFilename(introMusic.name);
				_cacheClips [filename] = introMusic;
			}
			
			// The node must exist before the saved volume is applied, because SetMasterVolumeMusic
			// forwards the volume to this node.
			_sourceMusic = CreateNewSource ("music_source", true);
			
			// Falls back to full volume when nothing has been saved yet under this key.
			SetMasterVolumeMusic (PlayerPrefs.GetFloat (MASTER_VOLUME_MUSIC, 1.0f));
			
			if (introMusic != null) {
				Singleton<AudioController>.Instance.PlayBGMusic (introMusic.name);
			}
		}
		
		public void UnloadAll ()
		{
			// StopBGMusic stores the current music position before flushing, so a later resume can
			// continue from it.
			StopBGMusic ();
			
			foreach (AudioNode source in _availableSFXSources) {
				Destroy (source.gameObject);
			}
			
			_availableSFXSources.Clear ();
			
			// Every cached clip is unloaded through Resources.UnloadAsset, including the intro
			// clip seeded in Start.
			foreach (KeyValuePair<string, AudioClip> kvp in _cacheClips) {
				Resources.UnloadAsset (kvp.Value);
			}
			
			_cacheClips.Clear ();
		}
		
		#region Play BG Musics
		
		public void PlayBGMusic (
			string filename,
			bool forceReplay = true,
			bool loop = true,
			bool resume = false,
			float delay = 0)
		{
			// The per-call volume is fixed at 1.0 here; the master music volume is applied on top
			// inside the private overload.
			PlayBGMusic (filename, 1.0f, forceReplay, loop, resume);
		}
		
		private void PlayBGMusic (
			string filename,
			float volume,
			bool forceReplay,
			bool loop,
			bool resume,
			float delay = 0)
		{
			filename = ValidateAudioFilename (filename);
			
			if (_sourceMusic == null) {
				_sourceMusic = CreateNewSource ("music_source", true);
			}
			
			// If forceReplay is false and the same file is already playing, the call does nothing.
			// In any other case the current track is stopped first, which also stores its
			// position.
			if (_sourceMusic.IsPlaying) {
				if (!forceReplay && _sourceMusic.FileName == filename) {
					// Music is already playing
					return;
				}
				StopBGMusic ();
			}
			
			_sourceMusic.Init (this, filename, loop);
			_sourceMusic.SetVolume (volume, MasterVolumeMusic);
			// Resume applies only when a position was stored for this file. For example, a track
			// stopped at 42.5 seconds and replayed with resume true starts at 42.5. A missing
			// entry or a stored 0 falls back to the default options.
			float startTime = (resume && _lastMusicTime.ContainsKey(_sourceMusic.FileName)) ? _lastMusicTime[_sourceMusic.FileName] : 0f;
			AudioOptions options = (startTime == 0f) ? DEFAULT_AUDIO_OPTIONS : new AudioOptions { delay = delay, startTime = startTime };
			_sourceMusic.Play (options);
		}
		
		private string ValidateAudioFilename (string filename)
		{
			// Any dot counts as an extension, so "music.intro" stays unchanged while "intro"
			// becomes "intro.wav".
			if (!filename.Contains (".")) {
				filename += ".wav";
			}
			return filename;
		}
		
		public void StopBGMusic ()
		{
			_lastMusicTime [_sourceMusic.FileName] = _sourceMusic.Time;
			_sourceMusic.StopAndFlush ();
		}
		
		public void SetMasterVolumeMusic (float newVolume)
		{
			// Negative values are clamped to 0 before they are stored and saved to PlayerPrefs.
			_masterVolumeMusic = Mathf.Max (0, newVolume);
			_sourceMusic.ChangeMasterVolume (newVolume);
			PlayerPrefs.SetFloat (MASTER_VOLUME_MUSIC, _masterVolumeMusic);
		}
		#endregion
		
		#region Play Sound Methods
		public void PlaySFXForAction (string action, float volume = 1.0f)
		{
			// Actions with no mapped file in the shared constants are ignored without any message.
			if (GameContextModel<ISharedConstants, SharedConstants>.Instance.AudioFileForAction.ContainsKey (action)) {
				PlaySFX (GameContextModel<ISharedConstants, SharedConstants>.Instance.AudioFileForAction [action], volume);
			}
		}
		
		public void PlaySFXNoOverlapForAction (string action, int period = 10, float volume = 1.0f)
		{
			if (GameContextModel<ISharedConstants, SharedConstants>.Instance.AudioFileForAction.ContainsKey (action)) {
				PlaySFXNoOverlap (GameContextModel<ISharedConstants, SharedConstants>.Instance.AudioFileForAction [action], period, volume);
			}
		}
		
		public AudioNode PlaySFX (string filename, float volume = 1.0f, float delay = 0)
		{
			// A zero or negative volume, per call or master, skips node creation and returns null,
			// so callers must handle null.
			if (volume <= 0f || MasterVolumeSFX <= 0f) {
				return null;
			}
			
			if (string.IsNullOrEmpty (filename)) {
				return null;
			}
			
			// Each call gets its own node, named after the file; no playing node is reused here.
			AudioNode source = CreateNewSource ("source_" + filename);
			source.Init (this, filename, false);
			source.SetVolume (volume, MasterVolumeSFX);
			AudioOptions options = delay == 0 ? DEFAULT_AUDIO_OPTIONS : new AudioOptions { delay = delay, startTime = 0 };
			source.Play (options);
			return source;
		}
		
		public void PlaySFXNoOverlap(string filename, int period = 10, float volume = 1.0f)
		{
			int currFrame = Time.frameCount;
			// A missing entry reads as 0, so a file first plays once the frame count passes the
			// period. With period 10, after a play on frame 100, a request on frame 110 is skipped
			// (the difference is not greater than 10) and one on frame 111 plays.
			int lastPlayedFrame = _lastPlayedSFX.GetValueOrDefault(filename);
			if (currFrame - lastPlayedFrame > period)
			{
				PlaySFX(filename, volume);
				// The frame is recorded even when PlaySFX returned null because of zero volume.
				_lastPlayedSFX[filename] = Time.frameCount;
			}
		}
		
		public void SetMasterVolumeSFX (float newVolume)
		{
			_masterVolumeSFX = Mathf.Max (0, newVolume);
			// Only nodes registered at this moment receive the new master volume.
			foreach (AudioNode source in _availableSFXSources) {
				source.ChangeMasterVolume (MasterVolumeSFX);
			}
		}
		
		#endregion
		
		#region Stop Sounds 
		
		public void StopAllSFX ()
		{
			foreach (AudioNode source in _availableSFXSources) {
				source.Stop ();
			}
		}
		#endregion
		
		#region Async Loading Methods
		
		public delegate void OnRetrieveAudioAsset (AudioClip clip, AudioOptions options);
		
		public void GetAsycAudioAsset (string filename, AudioOptions options, OnRetrieveAudioAsset callback)
		{
			filename = ValidateAudioFilename (filename);
			
			// For a cached clip the callback runs synchronously before returning. Otherwise it
			// runs later, from the coroutine.
			if (_cacheClips.ContainsKey (filename)) {
				if (callback != null)
					callback (_cacheClips [filename], options);
				return;
			}
			
			StartCoroutine (StartLoadingNewAudioAsset (filename, options, callback));
		}
		
		private IEnumerator StartLoadingNewAudioAsset (string filename, AudioOptions options, OnRetrieveAudioAsset callback)
		{
			// Polls once per frame until the asset manager singleton exists.
			while (!AssetManager.IsInstantiated ()) {
				yield return null;
			}
			
			var request = AssetManager.Instance.LoadAsset (filename, null, true);
			
			// Yields only while the request is still in progress; a finished request is read at
			// once.
			if (!request.IsFinished) {
				yield return StartCoroutine (request as IEnumerator);
			}
			
			var clip = request.Asset<AudioClip> ();
			
			// On failure the callback still fires, with a null clip, so callers must check the
			// clip.
			if (clip == null) {
				var error = "Asset Failed to Load: " + filename;
				if (!string.IsNullOrEmpty (request.Error)) {
					error += " " + request.Error;
				}
				
				if (callback != null) {
					callback (clip, options);
				}
				
				yield break;
			}
			
			yield return null;
			
			if (clip) {
				// Another load of the same file may have finished during the waits. In that case
				// the clip already in the cache is kept and passed to the callback.
				if (_cacheClips.ContainsKey (filename)) {
					clip = _cacheClips [filename];
				} else {
					_cacheClips.Add (filename, clip);
				}
			}
			
			if (callback != null) {
				callback (clip, options);
			}
		}
		#endregion
		
		
		public void RegisterAudioNode (AudioNode node)
		{
			// Duplicate registrations are ignored.
			if (_availableSFXSources.Contains (node))
				return;
			_availableSFXSources.Add (node);
		}
		
		public void UnregisterAudioNode (AudioNode node)
		{
			if (!_availableSFXSources.Contains(node))
				return;
			_availableSFXSources.Remove (node);
		}
		
		#region private methods
		private AudioNode CreateNewSource (string name, bool unmanaged = false)
		{
			// Tries the pool first. A null result means nothing was pooled, so a new GameObject
			// under this controller with a fresh AudioNode is used instead.
			var node = ObjectPoolFactory.GetObjectPool (string.Empty).InstantiateOnObject (gameObject, AudioNode.OBJECT_POOL_NAME);
			AudioNode source = null;
			if (node == null) {
				node = new GameObject (name);
				node.transform.SetParent (transform);
				source = node.AddComponent<AudioNode> ();
			} else {
				node.name = name;
				source = node.GetComponent<AudioNode> ();
			}
			source.Unmanaged = unmanaged;
			return source;
		}
		#endregion
		
		public void UpdateMusicVolumeWithUserSettings ()
		{
			// The user setting is on or off, so the music master volume becomes 1 or 0, and
			// SetMasterVolumeMusic saves it.
			SetMasterVolumeMusic (GameContextModel<IUserInfoMessage, UserInfo>.Instance.MusicSoundEnabled ? 1 : 0);
		}
		
		public void UpdateSFXVolumeWithUserSettings ()
		{
			SetMasterVolumeSFX (GameContextModel<IUserInfoMessage, UserInfo>.Instance.EffectsSoundEnabled ? 1 : 0);
		}
	}
}
