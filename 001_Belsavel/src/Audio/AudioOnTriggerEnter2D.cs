/*
 * Plays a sound effect whenever another collider enters this object's 2D trigger, through
 * PlaySFXForAction when ActionForAudio is set and PlaySFX with AudioFilename otherwise.
 */
using UnityEngine;

namespace Belsavel.Audio
{
    [RequireComponent(typeof(Collider2D))]
    public class AudioOnTriggerEnter2D : MonoBehaviour
    {
        public string AudioFilename;
        public string ActionForAudio;

        void OnTriggerEnter2D(Collider2D other)
        {
            if (string.IsNullOrEmpty(ActionForAudio))
                Singleton<AudioController>.Instance.PlaySFX(AudioFilename, 1, 0);
            else
                Singleton<AudioController>.Instance.PlaySFXForAction(ActionForAudio);
        }
    }
}
