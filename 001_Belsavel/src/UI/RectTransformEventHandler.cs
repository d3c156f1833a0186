using UnityEngine;

namespace Belsavel.UI
{
	// only FitterParent component can be used as RectTransformDimensionsChange()
	// receiver, therefore we use intermediate component to signal all parties
	// of RectTransformDimensionsChange(), here self-initialized parties is 
	// OnRectTransformDimensionsChangeDelegate, and responsibility is to pass the
	// event to listeners.
	public class RectTransformEventHandler : MonoBehaviour
	{
		public OnRectTransformDimensionsChangeDelegate onRectTransformDimensionsChangeDelegate;
		private Rect _previousRect = new Rect();

		/// <summary>
		/// Unity may call this without a size change; only width or height changes are forwarded.
		/// </summary>
		public void OnRectTransformDimensionsChange()
		{
			Rect rect = (transform as RectTransform).rect;
			if(_previousRect.width != rect.width || _previousRect.height != rect.height)
			{
				if(onRectTransformDimensionsChangeDelegate != null)
					onRectTransformDimensionsChangeDelegate();
			}
			// Stored even when unchanged so the next comparison uses the latest rect.
			_previousRect = rect;

		}
	}
}
