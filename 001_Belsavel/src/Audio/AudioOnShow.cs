/*
 * Plays a sound effect at the start of each show of the view, by ActionForAudio when it is set,
 * otherwise by AudioFilename.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Audio
{
    public class AudioOnShow : MonoBehaviour, IViewShowBeginSubscriber
    {
        public string AudioFilename;
        public string ActionForAudio;

        private void Awake()
        {
            // Adds a ViewShowHideHelper if one is missing and subscribes to it, so OnViewShowBegin
            // runs on each show; OnDestroy unsubscribes from the same helper.
            this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
        }
        
        private void OnDestroy()
        {
            GetComponent<ViewShowHideHelper>().Unsubscribe(this);
        }
    
        public void OnViewShowBegin(GameObject view) {
            if (string.IsNullOrEmpty(ActionForAudio))
                Singleton<AudioController>.Instance.PlaySFX(AudioFilename, 1, 0);
            else
                Singleton<AudioController>.Instance.PlaySFXForAction(ActionForAudio);
        }
    }
}
