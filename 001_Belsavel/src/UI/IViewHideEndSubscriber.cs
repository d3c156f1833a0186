/*
 * View event subscriber given the GameObject when a hide ends.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IViewHideEndSubscriber : IViewEventSubscriber {
		void OnViewHideEnd(GameObject view);
	}
}
