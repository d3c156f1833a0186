/*
 * View event subscriber given the GameObject when a show begins.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public interface IViewShowBeginSubscriber : IViewEventSubscriber {

		void OnViewShowBegin(GameObject view);
	}
}
