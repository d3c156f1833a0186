/*
 * Generates decoration nodes on a target object with a prefab loader and a completion callback.
 */
using System;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI {
	public interface IUI3DDecorationNodesGenerator
	{
		void GenerateNodes(GameObject targetObject, PrefabLoader prefabLoader, Action completionCallback);
	}
}
