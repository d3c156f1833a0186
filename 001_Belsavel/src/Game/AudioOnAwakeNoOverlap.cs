/*
 * Plays one sound effect when the component awakes, through PlaySFXNoOverlap with AudioFilename,
 * or PlaySFXNoOverlapForAction when ActionForAudio is set.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public class AudioOnAwakeNoOverlap : MonoBehaviour
    {
        public string AudioFilename;
        public string ActionForAudio;
        /// <summary>
        /// Passed on unchanged, together with a fixed 1, to whichever no-overlap call Awake makes.
        /// </summary>
        public int period = 10;

        // Use this for initialization
        void Awake()
        {
            if (string.IsNullOrEmpty(ActionForAudio)) {
                Singleton<Belsavel.Audio.AudioController>.Instance.PlaySFXNoOverlap(AudioFilename, period, 1);
            }else{
                Singleton<Belsavel.Audio.AudioController>.Instance.PlaySFXNoOverlapForAction(ActionForAudio, period, 1);
            }
        }
    }
}
