/*
 * Base component that judges touch points; by default every point is valid.
 */
using UnityEngine;

namespace Belsavel.InputHandling {
	public abstract class TouchValidator : MonoBehaviour {
		public virtual bool IsTouchValid(Vector2 point) {
			return true;
		}
	}
}
