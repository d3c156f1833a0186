/*
 * Fills the locked point-of-interest dialog from its controller: the header name, a 3D item image,
 * and the population and mastery rewards. Each reward is shown with a leading plus sign and hidden
 * when it is not positive. The view listens for dismissal through the ViewShowHideHelper on its
 * object and then cleans up the 3D image.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class POILockedView : MonoBehaviour, IConfigurable<POILockedViewController>, IViewEventSubscriber, IViewDismissSubscriber
    {
        [SerializeField]
	    private GameObject _masteryRewardContainer;
        
        [SerializeField]
	    private GameObject _populationRewardContainer;
        
        [SerializeField]
	    private UI3DImage _itemImage;
        
        [SerializeField]
        private FontController _headerText;
        
        [SerializeField]
	    private FontController _masteryRewardText;
        
        [SerializeField]
	    private FontController _populationRewardText;

        private POILockedViewController _controller;

        void Awake()
        {
            // GetOrAddComponent guarantees the helper exists for the plain GetComponent call in
            // OnDestroy.
            this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
        }
        
        void OnDestroy()
        {
            this.GetComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        public void Configure (POILockedViewController data)
        {
            _controller = data;
            
            _headerText.text = _controller.POIName;
            _itemImage.Setup(_controller.ItemPrefabName, _controller.ItemThumbnailName, true);

            // "n0" formats with group separators and no decimals for the current culture; for
            // example, 1500 becomes "+1,500" under en-US. The container is hidden for 0, so "+0"
            // is never visible.
            _populationRewardText.text = "+" + _controller.PopulationReward.ToString("n0");
            _populationRewardContainer.SetActive(_controller.PopulationReward > 0);
            
            _masteryRewardText.text = "+" + _controller.MasteryReward.ToString("n0");
            _masteryRewardContainer.SetActive(_controller.MasteryReward > 0);
        }
        
        public void OnViewDismiss(GameObject view)
        {
            if (_itemImage != null)
            {
                _itemImage.Cleanup();
            }
        }
    }   
}
