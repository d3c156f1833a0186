/*
 * Views for the city hall level-up dialog. CityHallLevelUpView gives its controller to a
 * CollectionView as both data provider and element callback subscriber, shows the current level,
 * and reloads the collection each time the view starts showing. Each CityHallLevelUpItemView cell
 * is filled from a config object and reports taps back to the same controller by its Index.
 * Configure must run before a show begins for that reload to happen.
 */
using System;
using UnityEngine;

using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Tutorials;
using Belsavel.Rewards;

namespace Belsavel.Game
{	
	public class CityHallLevelUpItemViewConfig
	{
		public CityHallLevelUpViewController controller;
		public string prefabName;
		public string itemImagePath;
		public string itemName;
		public int itemQuantity;
	}

	public class CityHallLevelUpItemView : MonoBehaviour, IConfigurable<CityHallLevelUpItemViewConfig>, ICollectionViewElement
	{
		[SerializeField]
		private FontController _nameText;
		[SerializeField]
		private FontController _quantityText;
		[SerializeField]
		private UnityEngine.UI.Button _goButton;
		[SerializeField]
		private UI3DImage _itemImage;

		private CityHallLevelUpViewController _controller;

		public RectTransform ItemImageTransform
		{
			get
			{
				return _itemImage.transform as RectTransform;
			}
		}

		public int Index
		{
			get;
			set;
		}

		public void Configure(CityHallLevelUpItemViewConfig config)
		{
			_controller = config.controller;
			_nameText.text = config.itemName;
			_itemImage.Setup(config.prefabName, config.itemImagePath);
			// The quantity label appears only for two or more items. For a quantity of 1 or less
			// it is hidden and its text is left unchanged.
			bool showQuantity = config.itemQuantity > 1;
			_quantityText.gameObject.SetActive(showQuantity);
			if (showQuantity)
			{
				// The "n0" format adds group separators with no decimals, so 12500 shows as 12,500
				// in an English culture.
				_quantityText.text = config.itemQuantity.ToString("n0");
			}
			// Tutorial state is read once here, at configure time; the go button is not
			// re-evaluated if the tutorial ends while the cell is shown.
			_goButton.gameObject.SetActive(!Singleton<TutorialManager>.Instance.IsUserInTutorial());
		}

		public void CleanUp()
		{
			_itemImage.Cleanup();
		}
		
		public void OnCellTapped()
		{
			// Index is assigned from outside through ICollectionViewElement; the controller uses
			// it to tell which cell was tapped.
			_controller.OnCellTapped(Index);
		}
	}
	
	public class CityHallLevelUpView : MonoBehaviour, IConfigurable<CityHallLevelUpViewController>, IViewEventSubscriber, IViewShowBeginSubscriber
	{
		private CityHallLevelUpViewController _controller;
		[SerializeField]
		private CollectionView _collectionView;
		[SerializeField]
		private FontController _cityHallLevelText;
		[SerializeField]
		private float _flyingAnimationDuration = 1f;
		[SerializeField]
		private float _flyingAnimationDelay = .25f;

		public float FlyingAnimationDuration { get { return _flyingAnimationDuration; } }
		public float FlyingAnimationDelay { get { return _flyingAnimationDelay; } }

		void Awake()
		{
			// Subscribing makes the helper call OnViewShowBegin; OnDestroy removes the
			// subscription from the same helper component.
			this.GetOrAddComponent<ViewShowHideHelper> ().Subscribe(this);
		}

		void OnDestroy()
		{
			GetComponent<ViewShowHideHelper>().Unsubscribe(this);
		}

		#region IViewShowBeginSubscriber implementation
		public void OnViewShowBegin (GameObject view)
		{
			// Skips the reload until Configure has run, because before that the collection view
			// has no data provider.
			if (_controller != null)
			{
				_collectionView.ReloadData();
			}
		}
		
		#endregion
		
		public void Configure(CityHallLevelUpViewController controller)
		{
			_controller = controller;
			_collectionView.ElementCallbackSubscriber = _controller;
			_collectionView.DataProvider = _controller;
			_cityHallLevelText.text = _controller.CityHallLevel.ToString();
		}

		public void OnClosePressed()
		{
			_controller.CloseDialog();
		}
	}
}
