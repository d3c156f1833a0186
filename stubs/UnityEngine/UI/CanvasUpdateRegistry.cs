// Stands in for the Unity engine: the queue of UI elements waiting for a layout rebuild, run by
// Canvas.ForceUpdateCanvases.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public enum CanvasUpdate
	{
		Prelayout,
		Layout,
		PostLayout
	}

	public interface ICanvasElement
	{
		void Rebuild(CanvasUpdate executing);
		Transform transform { get; }
		void LayoutComplete();
		void GraphicUpdateComplete();
	}

	public class CanvasUpdateRegistry
	{
		private static readonly List<ICanvasElement> _layoutQueue = new List<ICanvasElement>();
		private static bool _rebuildingLayout;

		public static void RegisterCanvasElementForLayoutRebuild(ICanvasElement element)
		{
			if (!_layoutQueue.Contains(element))
				_layoutQueue.Add(element);
		}

		public static void UnRegisterCanvasElementForRebuild(ICanvasElement element)
		{
			_layoutQueue.Remove(element);
		}

		public static bool IsRebuildingLayout()
		{
			return _rebuildingLayout;
		}

		// Each queued element passes through every layout step in order, then is told the layout
		// is complete and leaves the queue.
		internal static void PerformLayoutUpdate()
		{
			_rebuildingLayout = true;
			var elements = _layoutQueue.ToArray();
			try
			{
				foreach (CanvasUpdate step in new[] { CanvasUpdate.Prelayout, CanvasUpdate.Layout, CanvasUpdate.PostLayout })
				{
					foreach (var element in elements)
						element.Rebuild(step);
				}
				foreach (var element in elements)
				{
					element.LayoutComplete();
					element.GraphicUpdateComplete();
				}
			}
			finally
			{
				_rebuildingLayout = false;
				foreach (var element in elements)
					_layoutQueue.Remove(element);
			}
		}
	}
}
