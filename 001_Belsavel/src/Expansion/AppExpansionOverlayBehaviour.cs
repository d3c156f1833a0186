/*
 * Shows the foliage art that covers an expansion area and plays its animated version. Setup stores
 * the expansion id and, when the expansion's message names a foliage prefab, loads it through the
 * serialized prefab loader. It then offsets the loader's object by a fixed negated x and z value
 * converted by ServerToClientVector. PlayAnimationWithCallback loads the animated prefab and calls
 * the callback after loading, or calls it at once when there is no animated prefab or no loader.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.CellBoard;
using Belsavel.Game;

namespace Belsavel.Expansion
{
	public class AppExpansionOverlayBehaviour : MonoBehaviour
	{
		[SerializeField]
		private PrefabLoader _artPrefabLoader;

		protected int _expansionId;

		public delegate void OnExpansionAnimationComplete();

		protected AppExpansionMessage AppExpansionMessage {
			get {
				// Looked up again on every access. The as cast yields null when the stored message
				// is not an AppExpansionMessage.
				return GameContextModel<ExpansionDictionaryMessage,SharedExpansionList>.Instance.GetExpansionById (_expansionId) as AppExpansionMessage;
			}
		}
		
		public virtual void Setup (int expansionId, IExpansionFeatureDatasource datasource)
		{
			_expansionId = expansionId;
			if (AppExpansionMessage != null && ! string.IsNullOrEmpty (AppExpansionMessage.overlayFoliagePrefabName) && _artPrefabLoader != null) {
				_artPrefabLoader.InstantiateObject (AppExpansionMessage.overlayFoliagePrefabName, null);
				// Position artHolder at the proper origin
				_artPrefabLoader.gameObject.transform.localPosition = PivotLocalPosition();
			}
		}
		
		public void PlayAnimationWithCallback (OnExpansionAnimationComplete animationCompleteCallback)
		{
			if (! string.IsNullOrEmpty (AppExpansionMessage.overlayFoliageAnimatedPrefabName) && _artPrefabLoader != null) {
				_artPrefabLoader.InstantiateObject (AppExpansionMessage.overlayFoliageAnimatedPrefabName, animationGO => {
					// The loaded animation is moved to the scene root before the callback runs.
					animationGO.transform.parent = null;
					animationCompleteCallback();
				});
			} else {
				animationCompleteCallback ();
			}
		}

		private Vector3 PivotLocalPosition ()
		{
			float halfTileDiagonal = 59.999996f;
			return CellBoardExtensions.ServerToClientVector(-halfTileDiagonal, 0, -halfTileDiagonal);
		}
	}
}
