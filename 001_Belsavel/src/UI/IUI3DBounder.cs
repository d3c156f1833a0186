/*
 * Exposes the local-space Bounds of a 3D UI object.
 */
using UnityEngine;

namespace Belsavel.UI {
	public interface IUI3DBounder
	{
		Bounds LocalBounds { get; }
	}
}
