/*
 * Plays a sound effect when an OnObjectTapEnded message reaches this object, by ActionForAudio
 * when it is non-empty, otherwise by AudioFilename.
 */
using UnityEngine;

namespace Belsavel.Audio
{
    public class AudioOnObjectTapEnded : MonoBehaviour
    {
        public string AudioFilename;
        public string ActionForAudio;

        void OnObjectTapEnded()
        {
            if (string.IsNullOrEmpty(ActionForAudio))
                Singleton<AudioController>.Instance.PlaySFX(AudioFilename, 1, 0);
            else
                Singleton<AudioController>.Instance.PlaySFXForAction(ActionForAudio);
        }
    }
}
