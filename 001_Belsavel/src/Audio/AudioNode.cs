using System;
using UnityEngine;
using UnityEngine.Profiling;
using Belsavel.Core;

namespace Belsavel.Audio
{
    // This class is designed to be used for all audio playback in the game (not custom use cases like 
    // game-specific sound management that is NOT being done in this AudioController in the first place)
    //
    // AudioNodes are reusable, and try to cache the actual Unity AudioSource (through it's parent
    // GameObject). Each node designated to handle an sfx cached by the AudioController. 
    // Each node handles the requested behavior after the audioAsset is retrieved, and then goes to sleep 
    // until the next time it needs to do something, or until it is considered a 'dead node' with no 
    // pending tasks in queue.
    public class AudioNode : MonoBehaviour, IAudioNode
    {
        // The controller that this node is a child of
        private AudioController _audioController;
        // The name of the file this AudioNode is associated with.
        // Used to make sure to keep the asset around after the clip has been played for any
        // later plays on this node. 
        private string _audioFileName;
        // The future audio clip we might end up playing
        private AudioClip _cachedClip;
        // The unity AudioSource that belongs to this node's GameObject
        private AudioSource _source;
        // Can be set before play to loop the requested file
        private bool _loop;
        // Cleared on stop so that a clip that finishes loading afterwards is not played
        private bool _shouldPlay;
        // If toggled, this clip will not call back to the controller, and will not reset itself
        public bool Unmanaged = false;

        // Used to hold the volume for any changes we make to master volume. The node handles 
        // setting the sources volume accordingly whenever a new clip is loaded
        private float _nominalVolume = 1;
        /// <summary>
        /// Multiplied with _nominalVolume to give the source volume, e.g. nominal 0.8 with master
        /// 0.5 plays at 0.4.
        /// </summary>
        private float _masterVolume = 1;
        /// <summary>
        /// Zero means no kill time is set; Progress only forces completion once this is positive
        /// and the game time has passed it.
        /// </summary>
        private float _killTime = 0;

        #region Public API

        // Called when the node is created on the controller. Use this one-time set up method to pass
        // a reference to the controller that created the node for any callbacks and clean up later.
        // Also sets the audio loop flag (useful for bgm)
        public void Init(AudioController controller, string audioName, bool loop)
        {
            _audioController = controller;
            _loop = loop;
            // The AudioSource is added once and then reused across Init calls; Reset destroys it
            // when the node goes back to the pool.
            if (_source == null)
            {
                _source = gameObject.AddComponent<AudioSource>();
            }
            _source.loop = _loop;
            // Only a change of file name drops the cached clip, so re-initialising with the same
            // name keeps it for the next play.
            if (_audioFileName != audioName)
            {
                _audioFileName = audioName;
                StopAndFlush();
            }
            // Unmanaged nodes are never registered with the controller.
            if (!Unmanaged)
            {
                _audioController.RegisterAudioNode(this);
            }
        }

        public void RewindAudio()
        {
            if (!_source)
            {
                return;
            }
            _source.time = 0f;
        }

        public float Time
        {
            get { return _source == null ? 0 : _source.time; }
        }

        // Given the options, play the audio as defined in options.
        // If the requested audio has been cached by the NodeController, the node will retrieve the clip,
        // passing it into the OnAudioAssetLoadResponse. Else, the callback will trigger the audio asynchronously.
        public void Play(AudioOptions options)
        {
            // Without a source there is nothing to play; call Init first.
            if (!_source)
            {
                return;
            }

            // Set before the load request so that the load callback knows this play is still
            // wanted; Stop and Pause clear it.
            _shouldPlay = true;
            if (_cachedClip == null)
            {
                // The load callback stores the clip and calls Play again, which then takes the
                // cached branch below.
                _audioController.GetAsycAudioAsset(_audioFileName, options, OnAudioAssetLoadResponse);
            }
            else if (!_source.isPlaying)
            {
                _source.clip = _cachedClip;
                try
                {
                    // Fix the startTime in case it is either greater than the clip length or below 0
                    _source.time = (options.startTime >= _cachedClip.length || options.startTime < 0) ? 0 : options.startTime;
                    // Measured from the current game time, so the kill time covers the delay,
                    // the clip length and one more second. For example, game time 10, delay 0.5
                    // and a 2s clip give 13.5.
                    _killTime = UnityEngine.Time.time + options.delay + _source.clip.length + 1;
                    // Do _source.enabled = true after setting the time to prevent audio popping
                    _source.enabled = true;
                    _source.PlayDelayed(options.delay);
                }
                catch (Exception)
                {
                    // Any failure while setting up playback returns the node to the pool instead
                    // of leaving it half configured.
                    CleanUp();
                }
            }
            else // We are trying to play the same node that was modified elsewhere.
            {
                // The source is already playing, so the node is cleaned up rather than restarting
                // the clip.
                CleanUp();
            }
        }

        public void Stop()
        {
            if(_source){
                _source.Stop();
            }
            // Cleared even without a source, so a clip that loads later is not played.
            _shouldPlay = false;
        }

        public void StopAndFlush()
        {
            Stop();
            _cachedClip = null;
            if(_source) {
                _source.clip = null;
            }
        }

        public void Pause()
        {
            if(_source) {
                _source.Pause();
            }
            _shouldPlay = false;
        }

        // Immediately sets the volume for the node
        public void SetVolume(float newVolume)
        {
            SetVolume(newVolume, _masterVolume);
        }

        // Immediately sets the volume for the node
        public void SetVolume(float newVolume, float masterVolume)
        {
            // Negative volumes clamp to 0 and there is no upper clamp; the master volume is
            // applied as given.
            newVolume = Mathf.Max(0, newVolume);
            _nominalVolume = newVolume;
            ChangeMasterVolume(masterVolume);
        }

        // Changes the node's master volume, used when users change settings but never changes a node's
        // playing source's nominal volume
        public void ChangeMasterVolume(float masterVolume)
        {
            _masterVolume = masterVolume;
            if(_source) {
                _source.volume = _nominalVolume * _masterVolume;
            }
        }

        public float Volume
        {
            get { return _source ? _source.volume : 0f; }
        }

        // Returns progress as a percentage (0 - 1)
        public float Progress
        {
            get
            {
                Profiler.BeginSample("Progress");
                // With no source or clip loaded, progress reads 0, so IsFinished stays false while
                // a load is pending.
                bool shouldCleanup = (_source == null || _cachedClip == null);
                Profiler.EndSample();
                
                if ( shouldCleanup )
                {
                    return 0;
                }
                
                Profiler.BeginSample( "Clip Compare" );
                // Forces completion once the kill time has passed, even if the sample position
                // never reaches the end.
                bool shouldReturnOne = (_killTime > 0 && UnityEngine.Time.time > _killTime);
                Profiler.EndSample();

                if ( shouldReturnOne )
                {
                    return 1;
                }
                // This is a sample ratio, e.g. 22050 of 44100 samples gives 0.5.
                return (float)_source.timeSamples / (float)_cachedClip.samples;
            }
        }

        // Checks if the audioclip is done
        public bool IsFinished
        {
            // Looping nodes never report finished, so Update never recycles them.
            get { return !_loop && Progress >= 1; }
        }

        // Checks if the audio is playing
        public bool IsPlaying
        {
            get { return _source != null && _source.isPlaying; }
        }

        // Getter for the fileName, used for making sure
        // to only purge the cache every time we play a new sound.
        public string FileName
        {
            get { return _audioFileName; }
        }
        #endregion Public API
        
        public static string OBJECT_POOL_NAME = "AudioNode";

        #region Event Handling
        /// <summary>
        /// Polled every frame. A finished one-shot node cleans itself up from here.
        /// </summary>
        void Update()
        {
            if (IsFinished)
            {
                OnAudioClipFinished();
            }
        }

        void OnAudioAssetLoadResponse(AudioClip clip, AudioOptions options)
        {
            // Make sure we got a valid clip
            if (clip == null)
            {
                // If we aren't a persistent node, don't log an error callback, because we know
                // we never handed in a callback
                if (!Unmanaged)
                {
                    CleanUp();
                }
                return;
            }
            else
            {
                // Hacky case for when we AudioCache a sound, and then we accidentily StopAndFlush
                // to reuse it. In that case, the sound isn't playing anymore. Potentially should
                // relook for a more robust solution. In cases where we CacheAudio and never play sounds
                // from the cache, this also works in that instance.
                if (!_shouldPlay)
                {
                    return;
                }

                _cachedClip = clip;
                Play(options);
            }
        }

        void OnAudioClipFinished()
        {
            CleanUp();
        }

        #endregion Event Handling

        #region Cleanup Methods
        void CleanUp()
        {
            // The steps run in this order: stop, unregister, then pool or destroy.
            StopAndFlush();
            if (_audioController != null)
            {
                _audioController.UnregisterAudioNode(this);
            }

            // _audioController is dereferenced here with no null check, so CleanUp assumes Init
            // has already run.
            if (ObjectPoolFactory.GetObjectPool().AddObject(gameObject, OBJECT_POOL_NAME, _audioController.audioNodePoolLimit))
            {
                // Pooled nodes are wiped to their defaults so that the next Init starts fresh,
                // including Unmanaged returning to false.
                Reset();
                gameObject.DestroyAllChildren();
            }
            else
            {
                // The pool refused the object, most likely because it is at audioNodePoolLimit, so
                // the GameObject is destroyed.
                Destroy(gameObject);
            }
        }

        private void Reset()
        {
            _audioFileName = null;
            _cachedClip = null;
            // The AudioSource component is destroyed here, and Init adds a new one the next time.
            Destroy(_source);
            _source = null;
            _loop = false;
            _shouldPlay = false;
            Unmanaged = false;
            _nominalVolume = 1;
            _masterVolume = 1;
            _killTime = 0;
        }
        #endregion Cleanup Methods

    }
}
