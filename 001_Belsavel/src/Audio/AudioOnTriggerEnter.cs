/*
 * Plays a sound effect whenever another collider enters this object's 3D trigger, through
 * PlaySFXForAction when ActionForAudio is set and PlaySFX with AudioFilename otherwise.
 */
using UnityEngine;

namespace Belsavel.Audio
{
    [RequireComponent(typeof(Collider))]
    public class AudioOnTriggerEnter : MonoBehaviour
    {
        public string AudioFilename;
        public string ActionForAudio;

        void OnTriggerEnter(Collider other)
        {
            if (string.IsNullOrEmpty(ActionForAudio))
                Singleton<AudioController>.Instance.PlaySFX(AudioFilename, 1, 0);
            else
                Singleton<AudioController>.Instance.PlaySFXForAction(ActionForAudio);
        }
    }
}
