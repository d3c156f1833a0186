/*
 * Notified when a flying view begins playing and when an indexed animation completes.
 */
using UnityEngine;

namespace Belsavel.UI
{
    public interface IFlyingObjectViewDelegate {
        void OnPlayBegan(GameObject view);
		void OnAnimationComplete(int index);
    }
}
