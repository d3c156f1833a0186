/*
 * Plays one sound effect when the object's renderer becomes visible and another when it becomes
 * invisible. Either is skipped when its file name is null or empty, so one side can be left
 * silent.
 */
using UnityEngine;

namespace Belsavel.Audio
{
    public class AudioOnVisibility : MonoBehaviour
    {
        public string AudioFilenameWhenVisible;
        public string AudioFilenameWhenInvisible;

        void OnBecameVisible () {
            if (string.IsNullOrEmpty(AudioFilenameWhenVisible))
                return;
            Singleton<AudioController>.Instance.PlaySFX(AudioFilenameWhenVisible, 1, 0);
        }
    
        void OnBecameInvisible () {
            if (string.IsNullOrEmpty(AudioFilenameWhenInvisible))
                return;
            Singleton<AudioController>.Instance.PlaySFX(AudioFilenameWhenInvisible, 1, 0);
        }
    }
}
