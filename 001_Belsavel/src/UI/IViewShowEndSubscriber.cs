/*
 * View event subscriber given the GameObject when a show ends.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IViewShowEndSubscriber : IViewEventSubscriber {
		void OnViewShowEnd(GameObject view);
	}
}
