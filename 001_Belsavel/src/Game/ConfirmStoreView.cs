/*
 * Confirmation view for storing an item. It shows an icon, a negated loss amount, and info and
 * header text, and forwards confirm or close to the controller.
 */
using Belsavel.Core;
using UnityEngine;
using Belsavel.UI;
using UnityEngine.UI;

namespace Belsavel.Game
{
    public class ConfirmStoreView : MonoBehaviour, IConfigurable<ConfirmStoreViewController>
    {    
        [SerializeField] private Image _iconImage = null;
        [SerializeField] private FontController _amountText = null;
        [SerializeField] private FontController _infoText = null;
        [SerializeField] private FontController _headerText = null;

        private ConfirmStoreViewController _controller;

        /// <summary>
        /// The fields are filled in Start, so Configure must set the controller before the first
        /// frame; a loss of 1200 shows as -1,200 under an English culture.
        /// </summary>
        private void Start()
        {            
            _iconImage.AsyncLoadSprite(_controller.GetImagePath());            
            _amountText.text = "-" + _controller.GetLossAmount().ToString("n0");                 
            _infoText.text = _controller.GetInfoString();
            _headerText.text = _controller.GetHeaderString();
        }

        public void Configure(ConfirmStoreViewController controller)
        {
            _controller = controller;
        }

        public void OnConfirmPressed()
        {
            _controller.ConfirmStore();
        }

        public void OnClosePressed()
        {
            _controller.CloseDialog();
        }
    }
}
