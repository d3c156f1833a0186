/*
 * Plays one sound effect when the component awakes: by action name if ActionForAudio is non-empty,
 * else AudioFilename through PlaySFX with arguments 1 and 0.
 */
using UnityEngine;

namespace Belsavel.Audio
{
    public class AudioOnAwake : MonoBehaviour
    {
        public string AudioFilename;
        public string ActionForAudio;

        // Use this for initialization
        void Awake()
        {
            if (string.IsNullOrEmpty(ActionForAudio))
                Singleton<AudioController>.Instance.PlaySFX(AudioFilename, 1, 0);
            else
                Singleton<AudioController>.Instance.PlaySFXForAction(ActionForAudio);
        }
    }
}
