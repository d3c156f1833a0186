/*
 * Plays a sound effect when the Toggle on the same GameObject changes value, choosing the on or
 * off sound by the new value. For each side, a non-empty action name is used through
 * PlaySFXForAction; otherwise the file name is used through PlaySFX. Changes that WasTouched
 * rejects play nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;

namespace Belsavel.Audio
{
    [RequireComponent(typeof(Toggle))]
    public class AudioToggleClick : MonoBehaviour
    {
        [SerializeField]
        private string _toggleOnSFX;
        public string ToggleOnSFX
        {
            get { return _toggleOnSFX; }
            set { _toggleOnSFX = value; }
        }
        [SerializeField]
        private string _toggleOnAudioAction;
        /// <summary>
        /// Cached in Awake and read by OnToggleEvent for the touch check.
        /// </summary>
        private Toggle _toggle;


        [SerializeField]
        private string _toggleOffSFX;
        public string ToggleOffSFX
        {
            get { return _toggleOffSFX; }
            set { _toggleOffSFX = value; }
        }
        [SerializeField]
        private string _toggleOffAudioAction;

        void Awake()
        {
        
            _toggle = GetComponent<Toggle>();
            _toggle.onValueChanged.AddListener(OnToggleEvent);
        }

        public void OnToggleEvent(bool value)
        {
            // If WasTouched returns false for this toggle, neither the on sound nor the off sound
            // plays.
            if (!_toggle.WasTouched()) return;
        
            if(value)
            {
                if (!string.IsNullOrEmpty(_toggleOnAudioAction))
                {
                    Singleton<AudioController>.Instance.PlaySFXForAction(_toggleOnAudioAction);
                }
                else
                {
                    Singleton<AudioController>.Instance.PlaySFX(ToggleOnSFX, 1, 0);
                }
                
            }
            else
            {
                // Example: turning the toggle off with _toggleOffAudioAction empty and
                // ToggleOffSFX set plays that file through PlaySFX.
                if (!string.IsNullOrEmpty(_toggleOffAudioAction))
                {
                    Singleton<AudioController>.Instance.PlaySFXForAction(_toggleOffAudioAction);
                }
                else
                {
                    Singleton<AudioController>.Instance.PlaySFX(ToggleOffSFX, 1, 0);
                }
            }
        
            
        }
    }
}
