/*
 * Fills the locked-location dialog from a DiscoverableLocationLockedViewController: the header,
 * the 3D image, and the population and mastery reward rows. Configure is called from the
 * controller's ShowView before the dialog is shown. Awake registers with a ViewShowHideHelper for
 * view events, and on dismissal the image's resources are released.
 */
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class DiscoverableLocationLockedView : MonoBehaviour, IConfigurable<DiscoverableLocationLockedViewController>, IViewEventSubscriber, IViewDismissSubscriber
    {
		[SerializeField] private GameObject _masteryRewardContainer;
		[SerializeField] private GameObject _populationRewardContainer;

		[SerializeField] private UI3DImage _itemImage;
        [SerializeField] private FontController _headerText;
        [SerializeField] private FontController _masteryRewardText;
        [SerializeField] private FontController _populationRewardText;

		void Awake()
		{
            this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
		}
		
		void OnDestroy()
		{
            GetComponent<ViewShowHideHelper>().Unsubscribe(this);
		}

        public void Configure(DiscoverableLocationLockedViewController controller)
        {
			_headerText.text = controller.LocationName;

            _itemImage.Setup(controller.ItemPrefabName, controller.ItemThumbnail, true);

			// The "n0" format adds group separators and no decimals; under an English culture 1500
			// shows as "+1,500". A row is hidden when its value is 0 or less.
			_populationRewardText.text = "+" + controller.PopulationReward.ToString("n0");
			_populationRewardContainer.SetActive(controller.PopulationReward > 0);

			_masteryRewardText.text = "+" + controller.MasteryReward.ToString("n0");
			_masteryRewardContainer.SetActive(controller.MasteryReward > 0);
        }

        public void OnViewDismiss(GameObject view)
        {
            if (_itemImage != null)
            {
                // The null check covers an image reference that is unset or already destroyed.
                _itemImage.Cleanup();
            }
        }
    }
}
