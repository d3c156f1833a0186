/*
 * Loads the bundle pack cell prefab under a parent object and keeps it in step with the bundle
 * packs manager. Present asks the prefab loader to instantiate the cell, and the ui callback
 * stores the view and refreshes it. Refresh rebuilds the config from the manager's time left,
 * title and discount, and Dismiss destroys the cell through the loader. Button presses are passed
 * to the parent shop controller.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.BundlePacks;

namespace Belsavel.Game
{
    public class CurrencyShopBundlePackViewController : IPoolableViewController
    {
        GameObject _parentObject;
        CurrencyShopBundlePackView _view = null;
        CurrencyShopViewController _parentViewController;

        static string kPrefabName = "CurrencyShopBundlePackCell";

        public CurrencyShopBundlePackViewController(GameObject parentObject, CurrencyShopViewController parentViewController)
        {
            _parentObject = parentObject;
            _parentViewController = parentViewController;
        }

        public void Present()
        {
            ShowView();
        }

        void ShowView()
        {
            PrefabLoader.InstantiateOnObject(_parentObject, kPrefabName, ui);
        }

        public void Refresh()
        {
            // Does nothing until the prefab loader has delivered the view, and again after
            // Dismiss.
            if (_view != null)
            {
                var bundlePackManager = BundlePacksManager.Instance;
                // ImagePath is empty, so the view keeps the image it already shows.
                _view.Configure(new CurrencyShopBundleConfig
                    {
                        TimeLeft = bundlePackManager.TimeLeft,
                        Title = bundlePackManager.Title,
                        DisplayedDiscount = bundlePackManager.DisplayedDiscount,
                        ImagePath = string.Empty,
                        controller = this
                    }
                );
            }
        }

        public void Dismiss()
        {
            if (_view != null)
            {
                PrefabLoader.DestroyObject(_view.gameObject, kPrefabName);
                _view = null;
            }
        }

        public void OnBundlePackButtonPressed()
        {
            _parentViewController.OnBundlePackButtonPressed();
        }

        void ui(GameObject obj)
        {
            _view = obj.GetComponent<CurrencyShopBundlePackView>();
            Refresh();
        }
    }
}
