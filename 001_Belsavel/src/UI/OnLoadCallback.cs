/*
 * Callback receiving the GameObject that a load produced.
 */
using UnityEngine;

namespace Belsavel.UI
{
	public delegate void OnLoadCallback(GameObject element);
}
