/*
 * Hides a view a set time after it starts showing. It subscribes to the view's ViewShowHideHelper
 * for show-begin and hide-begin events. Each show begin starts a countdown that calls DoHideView.
 * A hide begin, or being stored for reuse, stops all of this component's coroutines, so a pending
 * dismissal never fires on a hidden or recycled view.
 */
using System.Collections;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
	[RequireComponent(typeof(ViewShowHideHelper))]
	public class DismissViewAfterDelay : MonoBehaviour, IRecyclable, IViewEventSubscriber, IViewShowBeginSubscriber, IViewHideBeginSubscriber
	{
		[SerializeField] private ViewShowHideHelper _viewShowHideHelper;
		[SerializeField] private float _dismissDelay = 3.0f;

		public float DismissDelay
		{
			get { return _dismissDelay; }
			set { _dismissDelay = value; }
		}
		
		private void Awake()
		{
			if (_viewShowHideHelper == null)
			{
				_viewShowHideHelper = this.GetRequiredComponent<ViewShowHideHelper>();
			}

			_viewShowHideHelper.Subscribe(this);
		}

		private void OnDestroy()
		{
			_viewShowHideHelper.Unsubscribe(this);
		}

		public void OnReuse()
		{

		}

		public void OnStore()
		{
			StopAllCoroutines();
		}

		public void OnViewShowBegin(GameObject view)
		{
			// The delay is read when the show begins, so changing DismissDelay afterwards does not
			// affect a countdown already running.
			StartCoroutine(DismissAfterDelay(_dismissDelay));
		}
	
		public void OnViewHideBegin(GameObject view)
		{
			StopAllCoroutines();
		}

		private IEnumerator DismissAfterDelay(float delay)
		{
			yield return new WaitForSeconds(delay);
			_viewShowHideHelper.DoHideView();
		}

	}
}
