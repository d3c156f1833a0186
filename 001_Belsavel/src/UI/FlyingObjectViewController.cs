/*
 * Spawns one reusable view per configured count through a named view manager. Each view gets a
 * config carrying its index, with this controller as its delegate, and the views' play and finish
 * events are turned into the config's callbacks. An invalid config spawns nothing and fires all
 * callbacks with null.
 */
using Belsavel.Rewards.FlyingObject;

namespace Belsavel.UI
{
    public class FlyingObjectViewController : IFlyingObjectViewDelegate
    {
        private IFlyingObjectConfig _config;
        private IFlyingObjectView _view;
        private ViewLoadRequest _loadRequest;

        public FlyingObjectViewController(IFlyingObjectConfig config)
        {
            _config = config;
        }

        public static void Present(FlyingObjectViewController controller)
        {
            controller.ShowView();
        }

        public void ShowView()
        {
            if (!_config.IsValid())
            {
                _config.CallAllCallbacks(null);
                return;
            }
            
            var i = _config.count;
            string viewManagerName = ViewManagerRegistry.MainViewManagerName;
            if (!string.IsNullOrEmpty(_config.viewManagerName))
            {
                viewManagerName = _config.viewManagerName;
            }
            
            // Indices count up from 0: for count 3, i goes 3, 2, 1 and index goes 0, 1, 2. The
            // do-while still runs once when count is 0 or below, which gives a single view with
            // index 0.
            do
            {
                // Copied into a local so each load callback sees its own index rather than the
                // changing counter.
                var index = _config.count - i;
                _loadRequest = ViewManagerRegistry.NamedViewManager(viewManagerName).ReuseOrCreate<ReusableView>(_config.prefabName, reusableView =>
                {
                    _view = reusableView.GetComponent<IFlyingObjectView>();
                    
                    var viewConfig = new FlyingObjectViewConfig();
                    viewConfig.Config = _config;
                    viewConfig.Index = index;
                    viewConfig.Delegate = this;

                    _view.Configure(viewConfig);
                    
                    reusableView.Show();
                });
                i--;
            } while (i > 0);
        }
        
        public void Dismiss()
        {
            if (_loadRequest != null)
            {
                _loadRequest.Cancel();
            }
            
            if (_view != null)
            {
                _view.Hide();
                _view = null;
            }
        }

        public void OnPlayBegan(UnityEngine.GameObject view)
        {
            if (_config.viewLoadedCallback != null && _view != null)
            {
                _config.viewLoadedCallback.Invoke(view);
            }
        }

        public void OnAnimationComplete(int index)
        {
            // Dismiss clears _view, so animations that finish after it report nothing.
            if (_view == null)
            {
                return;
            }

            // Progress fires for an index in 0..count-1. Completion fires for the last index, or
            // for any index when count is 0. With count 3, index 2 fires progress(2) and then
            // completion.
            if (index < _config.count && index >= 0 && _config.count != 0)
            {
                if (_config.progressCallback != null)
                    _config.progressCallback(index);
            }

            if (index == _config.count - 1 || _config.count == 0)
            {
                if (_config.completionCallback != null)
                    _config.completionCallback();
            }
        }
    }
}
