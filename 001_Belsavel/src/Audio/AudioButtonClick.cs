/*
 * Plays a sound effect each time the Button on the same GameObject is clicked. A non-empty action
 * name goes to PlaySFXForAction; otherwise the file name goes to PlaySFX.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Audio
{
    /// <summary>
    /// The required Button guarantees that the GetComponent call in Awake finds one to subscribe
    /// to.
    /// </summary>
    [RequireComponent(typeof(Button))]
    public class AudioButtonClick : MonoBehaviour
    {
        [SerializeField] private string _audioFileName;
        public string AudioFileName
        {
            get { return _audioFileName; }
            set { _audioFileName = value; }
        }

        [SerializeField] private string _actionForAudio;
        public string ActionForAudio
        {
            get { return _actionForAudio; }
            set { _actionForAudio = value; }
        }

        void Awake()
        {
            // The listener is added once here, so each click calls OnClickEvent once; the method
            // is also public and can be called directly.
            GetComponent<Button>().onClick.AddListener(OnClickEvent);
        }

        public void OnClickEvent()
        {
            if (string.IsNullOrEmpty(ActionForAudio))
            {
                Singleton<AudioController>.Instance.PlaySFX(AudioFileName, 1, 0);
            }
            else
            {
                Singleton<AudioController>.Instance.PlaySFXForAction(ActionForAudio);
            }
        }
    }
}
