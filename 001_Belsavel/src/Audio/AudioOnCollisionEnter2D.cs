/*
 * Plays a sound effect each time a 2D collision begins on this object, whose Collider2D is
 * required, through PlaySFXForAction when ActionForAudio is set, else PlaySFX with AudioFilename.
 */
using UnityEngine;

namespace Belsavel.Audio
{
    [RequireComponent(typeof(Collider2D))]
    public class AudioOnCollisionEnter2D : MonoBehaviour
    {
        public string AudioFilename;
        public string ActionForAudio;

        void OnCollisionEnter2D(Collision2D coll)
        {
            if (string.IsNullOrEmpty(ActionForAudio))
                Singleton<AudioController>.Instance.PlaySFX(AudioFilename, 1, 0);
            else
                Singleton<AudioController>.Instance.PlaySFXForAction(ActionForAudio);
        }
    }
}
