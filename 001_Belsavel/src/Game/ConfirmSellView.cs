/*
 * Dialog view for confirming a sale. Configure fills in the 3D item image, name and selling price
 * from the controller, and the buttons forward confirm or close to it. The image is cleaned up
 * when the dialog is dismissed.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Game
{
    using System;
    using Belsavel.UI;

    public class ConfirmSellView : MonoBehaviour, 
        IConfigurable<ConfirmSellViewController>,
        IViewEventSubscriber,
        IViewDismissSubscriber
    {
        [SerializeField] private UI3DImage _itemImage = null;
        [SerializeField] private FontController _nameText = null;
        [SerializeField] private FontController _sellAmountText = null;

        private ConfirmSellViewController _controller;

        private void Awake()
        {
            // Subscribing to the show/hide helper is what delivers OnViewDismiss; OnDestroy
            // unsubscribes.
            this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
        }

        private void OnDestroy()
        {
            GetComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        public void Configure(ConfirmSellViewController controller)
        {
            _controller = controller;

            _itemImage.Setup(_controller.GetItemPrefabName(), _controller.GetItemImageName());
            _nameText.text = _controller.GetName();
            // The price is shown with group separators, e.g. 2500 as 2,500 under an English
            // culture.
            _sellAmountText.text = _controller.GetSellAmount().ToString("n0");
        }

        public void OnViewDismiss(GameObject view)
        {
            if(_itemImage != null)
            {
                _itemImage.Cleanup();
            }
        }

        public void OnConfirmPressed()
        {
            _controller.ConfirmSell();
        }

        public void OnClosePressed()
        {
            _controller.CloseDialog();
        }
    }
}
