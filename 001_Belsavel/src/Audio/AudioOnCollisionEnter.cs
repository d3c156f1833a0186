/*
 * Plays a sound effect each time a 3D collision begins on this object, through PlaySFXForAction
 * when ActionForAudio is set and through PlaySFX with AudioFilename otherwise.
 */
using UnityEngine;

namespace Belsavel.Audio
{
    [RequireComponent(typeof(Collider))]
    public class AudioOnCollisionEnter : MonoBehaviour
    {
        public string AudioFilename;
        public string ActionForAudio;

        void OnCollisionEnter(Collision collision)
        {
            if (string.IsNullOrEmpty(ActionForAudio))
                Singleton<AudioController>.Instance.PlaySFX(AudioFilename, 1, 0);
            else
                Singleton<AudioController>.Instance.PlaySFXForAction(ActionForAudio);
        }
    }
}
