/*
 * Each sign state swaps the visual on the sign's art holder. Entering adds a fresh PrefabLoader to
 * the holder, loads the state's prefab and puts the result on the cell layer. Exiting stops the
 * load, removes that loader and destroys the loaded visual. The subclasses only choose which
 * prefab name is loaded.
 */
using System;
using Belsavel.CellBoard;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Expansion
{
	public class AppExpansionSignStateStateMachineBehaviour : AppExpansionStateMachineBehaviour
	{
		private PrefabLoader _prefabLoader;
		private GameObject _loadedVisual;

		protected virtual string VisualPrefabName {
			get {
				return "expansion_sign_default";
			}
		}

		public override void OnStateEnter (Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			if (AppExpansionBehaviour != null) {
				// A new loader component is added on every entry and removed again on exit.
				_prefabLoader = AppExpansionBehaviour.ExpansionSignArtHolder.AddComponent<PrefabLoader> ();
				_prefabLoader.StopAllCoroutines ();
				_prefabLoader.InstantiateObject (VisualPrefabName, (loadedVisual) => {
					_loadedVisual = loadedVisual;
					_loadedVisual.SetLayerRecursively (Cell.kCellLayerName);
				});
			}
		}

		public override void OnStateExit (Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
		{
			if (_prefabLoader != null) {
				// Stopping its coroutines before the deferred Destroy keeps a pending load from
				// continuing on a loader that is being removed.
				_prefabLoader.StopAllCoroutines ();
				Destroy (_prefabLoader);
				_prefabLoader = null;
			}
			if (_loadedVisual != null) {
				UnityEngine.Object.Destroy (_loadedVisual);
			}
		}
	}
	
	public class AppExpansionSignDefaultStateMachineBehaviour : AppExpansionSignStateStateMachineBehaviour
	{
		protected override string VisualPrefabName {
			get {
				return "expansion_sign_default";
			}
		}
	}
	
	public class AppExpansionSignLockedStateMachineBehaviour : AppExpansionSignStateStateMachineBehaviour
	{
		protected override string VisualPrefabName {
			get {
				return "expansion_sign_locked";
			}
		}
	}
	
	public class AppExpansionSignAnimatedStateMachineBehaviour : AppExpansionSignStateStateMachineBehaviour
	{
		protected override string VisualPrefabName {
			get {
				return "expansion_sign_animated";
			}
		}
	}
}
