/*
 * View component of the not-enough-currency dialog. Configure fills the header and body labels
 * from a data source and keeps its delegate. The delegate is asked to build item views in the
 * parts container when the view begins showing, and it is told when close is pressed.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game {
	public class NotEnoughCurrencyView : MonoBehaviour, IViewEventSubscriber, IViewShowBeginSubscriber {
		[SerializeField]
		private FontController _headerLabel;
		[SerializeField]
		private FontController _requiredActionLabel;
		[SerializeField]
		private RectTransform _partsContainer;
		
		public float purchaseAnimationMultiplier = 0.5f;
		public float purchaseAnimationDuration = 0.1f;
		
		
		private INotEnoughCurrencyDelegate _notEnoughCurrencyDelegate;
		
		private void Awake() {
			this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
		}

		private void OnDestroy() {
			GetComponent<ViewShowHideHelper>().Unsubscribe(this);
		}

		/// <summary>
		/// Must run before the view begins showing, since OnViewShowBegin calls the stored
		/// delegate.
		/// </summary>
		public void Configure(INotEnoughCurrencyDataSource dataSource) {
			_headerLabel.text = dataSource.HeaderText;			
			_requiredActionLabel.text = dataSource.RequiredActionText;
			_notEnoughCurrencyDelegate = dataSource.NotEnoughCurrencyDelegate;
		}

		public void OnViewShowBegin(GameObject view) {
			_notEnoughCurrencyDelegate.InitializeItemViews(_partsContainer);
		}
		
		public void OnClosePressed() {
			_notEnoughCurrencyDelegate.OnClosePressed();
		}
	}
}
