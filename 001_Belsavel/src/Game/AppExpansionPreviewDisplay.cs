/*
 * Shows a preview of the expansion area by loading the prefab named in the expansion message
 * through a PrefabLoader on the same object. Only one block is kept: showing again while a block
 * exists does nothing, and hiding destroys it so it can be shown again.
 */
using Belsavel.Core;
using Belsavel.CellBoard;
using UnityEngine;
using Belsavel.Expansion;

namespace Belsavel.Game
{
	public class AppExpansionPreviewDisplay : MonoBehaviour
	{
		private GameObject _expansionBlock;
		
		public void ShowExpansionBlock (AppExpansionModel appExpansionModel)
		{
			if (_expansionBlock != null) {
				return;
			}
			AppExpansionMessage expansionMessage = appExpansionModel.AppExpansionMessage;
			if (!string.IsNullOrEmpty (expansionMessage.expansionPreviewPrefabName)) {
				PrefabLoader prefabLoader = gameObject.GetOrAddComponent<PrefabLoader>();
				prefabLoader.InstantiateObject (expansionMessage.expansionPreviewPrefabName, (loadedGO) => {
					if (loadedGO != null) {
						// The load completes later. If this component was destroyed in the
						// meantime, Unity's null comparison is true and the loaded object is
						// discarded instead of kept.
						if (this == null) {
							Destroy (loadedGO);
							return;
						}
						_expansionBlock = loadedGO;
						_expansionBlock.transform.localPosition = PivotLocalPosition();
					}
				});
			}
		}
		
		public void HideExpansionBlock ()
		{
			if(_expansionBlock) {
				Destroy(_expansionBlock);
				_expansionBlock = null;
			}
		}

		private Vector3 PivotLocalPosition ()
		{
			float halfTileDiagonal = 59.999996f;
			return CellBoardExtensions.ServerToClientVector(-halfTileDiagonal, 0, -halfTileDiagonal);
		}
	}
}
