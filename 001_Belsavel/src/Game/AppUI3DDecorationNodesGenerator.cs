/*
 * Generates decoration nodes on a 3D object shown in UI, acting as its own data source. Node
 * messages come from the game-context list, but random and user-defined picks always yield null,
 * and setting a user-defined node does nothing. After generation, billboards are set up for the
 * camera named UI3D and a fixed face-direction override is registered, both before the caller's
 * callback runs.
 */
using Belsavel.DecorationNodes;
using Belsavel.Core;
using Belsavel.UI;
using System;
using UnityEngine;

namespace Belsavel.Game {
	public class AppUI3DDecorationNodesGenerator : IDecorationNodeDataSource, IUserDefinedNodesDataSource, IUI3DDecorationNodesGenerator {
		private static Vector3 kFaceDirectionOverride = new Vector3(0.2f, -0.03f, -0.16f);
		
		public void GenerateNodes(GameObject targetObject, PrefabLoader prefabLoader, Action completionCallback) {
			DecorationNodesLoader decorationNodesLoader = new DecorationNodesLoader(new DecorationNodesLoader.DecorationNodesLoaderConfig(targetObject, null, this, this), prefabLoader);
			
			decorationNodesLoader.GenerateNodes(()=>{
					decorationNodesLoader.SetupBillboards(CameraUtils.GetCameraByName("UI3D"));
				
					decorationNodesLoader.RegisterFaceDirection(kFaceDirectionOverride);
				
					completionCallback();
				}
			);
		}
		
		public IDecorationNodeMessage GetDecorationNodeMessageForNodeId(int nodeId) {
			return GameContextModel<DecorationNodeListMessage, AppDecorationNodeList>.Instance.GetDecorationNodeMessageForNodeId(nodeId);
		}
		
		public int? GetRandomNodeIdForNodeType(string nodeType, ulong? randomSeed) {
			return null;
		}
		
		public int? GetNodeIdForUserDefinedNodeAtIndex(int nodeIndex) {
			return null;
		}
		
		public void SetNodeIdForUserDefinedNodeAtIndex(int nodeIndex, int nodeId) {
		}
	}
}
