/*
 * Owns the lifetime of one pointing arrow: it loads the prefab under a parent, configures it
 * toward a target, and later fades it out and returns it to the loader. Dismiss may come before
 * the asynchronous load finishes, so a dismissed flag lets the load callback discard the instance.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class PointingArrowViewController
    {
        public const string kPrefabName = "PointingArrow";

        PointingArrowView _view;

        GameObject                  _parent;
        RectTransform               _target;
        bool                        _pulsing;
        bool                        _dismissed;

        public PointingArrowViewController(GameObject parent, RectTransform target) {
            _parent = parent;
            _target = target;
        }

        /// <summary>
        /// The value is stored even before the view exists, so it is applied when the prefab
        /// arrives.
        /// </summary>
        public bool Pulsing {
            get {
                return _pulsing;
            }
            set {
                _pulsing = value;
                if (_view != null) {
                    _view.Pulsing = _pulsing;
                }
            }
        }

        public static void Present(PointingArrowViewController controller)
        {
            controller.ShowView();
        }

        private void ShowView()
        {
            PrefabLoader.InstantiateOnObject(_parent, kPrefabName, delegate(GameObject go) {
                // Dismiss ran before the load completed, so the instance goes straight back to the
                // loader.
                if (_dismissed) {
                    PrefabLoader.DestroyObject(go, kPrefabName);
                    return;
                }
                _view = go.GetComponent<PointingArrowView>();
                _view.Configure(new PointingArrowConfig {target = _target, pulsing = Pulsing});
                _view.Show();
            });
        }

        public void Dismiss()
        {
            if(_view != null)
            {
                // _view is cleared right away, so the hide callback needs its own copy to destroy
                // the right object after the fade.
                var view = _view;
                _view.Hide  (() => OnViewDismiss(view));
                _view = null;
            }

            _dismissed = true;
            _parent = null;
            _target = null;
        }

        private void OnViewDismiss(PointingArrowView view)
        {
            PrefabLoader.DestroyObject(view.gameObject, kPrefabName);
        }
    }
}
