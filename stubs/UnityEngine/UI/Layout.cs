// Stands in for the Unity engine: the layout components, holding the sizes the game reads and
// sets. No layout pass moves the children.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class LayoutElement : UIBehaviour
	{
		public float preferredWidth = -1f;
		public float preferredHeight = -1f;
	}

	public class GridLayoutGroup : UIBehaviour
	{
		public Vector2 cellSize = new Vector2(100f, 100f);
		public Vector2 spacing = Vector2.zero;
	}
}
