/*
 * A slider view announcing an unlocked industry. It fills a name text and a 3D image from its
 * controller and closes itself after a delay, counted from when it starts showing. Its action and
 * close buttons are forwarded to that controller. It stays subscribed to the required
 * ViewShowHideHelper from Awake until OnDestroy.
 */
using UnityEngine;
using System.Collections;
using Belsavel.UI;

using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.Items;
using System;
using Belsavel.InputHandling;

namespace Belsavel.Game
{
    public class IndustryUnlockedView : MonoBehaviour, IViewEventSubscriber, IViewShowBeginSubscriber, IViewDismissSubscriber
    {
        [SerializeField] private FontController _industryNameText;
        [SerializeField] private UI3DImage _factoryImage;
        private IndustryUnlockedViewController _controller;
        
        [SerializeField]
        private float _dismissDelay = 5f;
        private Coroutine _dismissCoroutine;
        
        void Awake()
        {
            this.GetRequiredComponent<ViewShowHideHelper>().Subscribe(this);
        }
        
        void OnDestroy()
        {
            this.GetRequiredComponent<ViewShowHideHelper>().Unsubscribe(this);
        }
        
        public void Configure(IndustryUnlockedViewController controller)
        {
            _controller = controller;
            _industryNameText.text = _controller.IndustryName;
            _factoryImage.Setup(_controller.ItemPrefabName, _controller.ItemThumbnailName, true);
        }

        /// <summary>
        /// Each show starts the timer again, using the serialized _dismissDelay (default 5
        /// seconds).
        /// </summary>
        public void OnViewShowBegin(GameObject view)
        {
            _dismissCoroutine = StartCoroutine(DismissAfterDelay(_dismissDelay));
        }

        IEnumerator DismissAfterDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            _controller.Dismiss();
        }

        /// <summary>
        /// Stops a pending timer so it cannot call Dismiss after the controller reference is
        /// dropped. Configure must then run again before the buttons are used.
        /// </summary>
        public void OnViewDismiss(GameObject view)
        {
            _factoryImage.Cleanup();
            if (_dismissCoroutine != null)
            {
                StopCoroutine(_dismissCoroutine);
                _dismissCoroutine = null;
            }
            _controller = null;
        }

        public void OnActionButtonTapped()
        {
            _controller.GoToIndustryInMarket();
        }

        public void OnCloseSlider()
        {
            _controller.Dismiss();
        }
    }
}
