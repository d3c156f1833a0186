/*
 * Builds decoration nodes for the item loaded in this object's AppCell, using the shared
 * AppDecorationNodeDataSource singleton for node data and prefab loading. Each GenerateNodes call
 * replaces the kept loader. Later calls use that loader to set user-chosen nodes and to toggle
 * face-direction registration, and they do nothing before GenerateNodes has run.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.DecorationNodes;
using System;


namespace Belsavel.Game {
	public class AppDecorationNodeBehaviour : MonoBehaviour {
		[SerializeField]
		private AppCell _appCell;
		protected AppCell AppCell {
			get {
				// When the serialized reference is empty, the required component is looked up once
				// and cached.
				return _appCell ?? (_appCell = gameObject.GetRequiredComponent<AppCell>());
			}
		}
		
		private DecorationNodesLoader _decorationNodesLoader;
		
		public void GenerateNodes(Action callback) {
			_decorationNodesLoader
				= new DecorationNodesLoader(
					new DecorationNodesLoader.DecorationNodesLoaderConfig(AppCell.item.LoadedItem, this.AppCell.CellId, AppDecorationNodeDataSource.Instance, this.AppCell),
					AppDecorationNodeDataSource.Instance.PrefabLoader);
			
			_decorationNodesLoader.GenerateNodes(callback);
		}
		
		public void AddUserDefinedNodeAtIndex(int nodeIndex, int nodeId) {
			if (_decorationNodesLoader != null) {
				_decorationNodesLoader.SetUserDefinedNodeAtIndex(nodeIndex, nodeId);
			}
		}
		
		private void DidEnterCellEditMode() {
			if (_decorationNodesLoader != null) {
				_decorationNodesLoader.RegisterFaceDirection();
			}
		}
		
		private void DidLeaveCellEditMode() {
			if (_decorationNodesLoader != null) {
				_decorationNodesLoader.UnregisterFaceDirection();
			}
		}
	}
}
