/*
 * Plays a sound effect whenever the Messenger event named EventName fires, through
 * PlaySFXForAction when ActionForAudio is set and through PlaySFX with the file name otherwise.
 */
using UnityEngine;

namespace Belsavel.Audio
{
    public class AudioCustomListener : MonoBehaviour
    {
        public string EventName;
        public string AudioFilename;
        public string ActionForAudio;

        void Awake()
        {
            // With no event name, the component destroys itself; OnDestroy then skips
            // RemoveListener because the same empty check fails.
            if(!string.IsNullOrEmpty(EventName))
                Messenger.AddListener(EventName, OnEventListener);
            else
                Destroy(this);
        }

        void OnDestroy()
        {
            if (!string.IsNullOrEmpty(EventName))
                Messenger.RemoveListener(EventName, OnEventListener);
        }
        
        void OnEventListener()
        {
            if (string.IsNullOrEmpty(ActionForAudio))
                Singleton<AudioController>.Instance.PlaySFX(AudioFilename, 1, 0);
            else
                Singleton<AudioController>.Instance.PlaySFXForAction(ActionForAudio);
        }
    }
}
