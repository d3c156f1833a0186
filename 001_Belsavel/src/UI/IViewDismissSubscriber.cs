/*
 * View event subscriber given the GameObject of a dismissed view.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IViewDismissSubscriber : IViewEventSubscriber {
		void OnViewDismiss(GameObject view);
	}
}
