/*
 * View event subscriber given the GameObject when a hide begins.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IViewHideBeginSubscriber : IViewEventSubscriber {
		void OnViewHideBegin(GameObject view);
	}
}
