namespace Belsavel.InputHandling
{
    using UnityEngine;

	/// <summary>
	/// For the unity editor, we support both mouse and touch input for testing
	/// </summary>
    public class EditorTouchHandler : ITouchHandler
	{
		public bool IsTouchDown
		{
			get
			{
				return Input.GetMouseButtonDown(0);
			}
		}

		public bool IsTouchUp
		{
			get
			{
				return Input.GetMouseButtonUp(0);
			}
		}

		public bool IsTouching
		{
			get
			{
				return Input.GetMouseButton(0);
			}
		}
		
		public int TouchCount
		{
			get
			{
				// The count comes from the mouse button, so clicks in the editor act as a single
				// touch.
				return (IsTouching ? 1 : 0);
			}
		}

		public Vector2 TouchPosition
		{
			get 
			{
				if(Input.touchCount > 1)
					return Input.GetTouch(0).position;
				else
					return Input.mousePosition;
			}
		}
    }
}
