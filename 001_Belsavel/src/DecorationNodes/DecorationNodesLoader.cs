/*
 * Instantiates decoration nodes under a target GameObject from placeholder children found by
 * DecorationNodesParser. It then files the loaded objects by node type and gathers Billboard and
 * FaceDirection components once the pending load count reaches zero. GenerateNodes adds one to the
 * count per specifier, hands each specifier to the DecorationNodeFactory, and subtracts the ones
 * the factory reports as not asynchronous. DecorationNodeLoadedCallback subtracts one per loaded
 * node, and whichever side brings the count to zero calls HandleLoadComplete. SetupBillboards and
 * the face-direction methods act only on components gathered by that completion step.
 * SetUserDefinedNodeAtIndex destroys the current nodes and runs generation again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core;
using AppConstants = Belsavel.Core.AppConstants;

namespace Belsavel.DecorationNodes
{
    public class DecorationNodesLoader
    {
        /// <summary>
        /// Key used in NodesByNodeType for nodes whose specifier carries no node type, which is the
        /// case for exact-id placeholders.
        /// </summary>
        private const string kNodeTypeKeyExact = "EXACT";

        /// <summary>
        /// Supplies the target, seed and data sources read by every load step; set once in the
        /// constructor.
        /// </summary>
        public DecorationNodesLoaderConfig Config { get; private set; }

        private DecorationNodesLoaderConfig _config;
        private PrefabLoader _prefabLoader;
        /// <summary>
        /// Loads still pending; it reaches zero either at the end of GenerateNodes or in the last
        /// loaded callback, and that is when completion runs.
        /// </summary>
        private uint _asyncNodeLoadCount;
        /// <summary>
        /// Recomputed from the parsed specifiers on every GenerateNodes call and read by
        /// CanDestroySpecifierAfterLoad.
        /// </summary>
        private bool _hasUserDefinedNodes;

        /// <summary>
        /// Invoked once by HandleLoadComplete and then cleared, so a later completion does not call
        /// it again.
        /// </summary>
        private Action _allNodesLoadedCallback;
        /// <summary>
        /// Filled only by HandleLoadComplete from the target's hierarchy, so it stays null until
        /// the first load completes.
        /// </summary>
        private HashSet<Billboard> _billboards;
        private HashSet<FaceDirection> _faceDirections;

        /// <summary>
        /// Bundles the target object, an optional random seed and the two data sources, all passed
        /// unchanged to the node factory for each specifier.
        /// </summary>
        public class DecorationNodesLoaderConfig
        {
            public GameObject targetGO;
            public ulong? randomSeed;
            public IDecorationNodeDataSource decorationNodeDataSource;
            public IUserDefinedNodesDataSource userDefinedNodesDataSource;

            public DecorationNodesLoaderConfig(GameObject targetGO, ulong? randomSeed, IDecorationNodeDataSource decorationNodeDataSource, IUserDefinedNodesDataSource userDefinedNodesDataSource)
            {
                this.targetGO = targetGO;
                this.randomSeed = randomSeed;
                this.decorationNodeDataSource = decorationNodeDataSource;
                this.userDefinedNodesDataSource = userDefinedNodesDataSource;
            }
        }

        /// <summary>
        /// Loaded node objects grouped by node type; the property below creates the dictionary
        /// lazily on first access.
        /// </summary>
        private Dictionary<string, List<GameObject>> _nodesByNodeType;
        public Dictionary<string, List<GameObject>> NodesByNodeType
        {
            get
            {
                return _nodesByNodeType == null ? _nodesByNodeType = new Dictionary<string, List<GameObject>>() : _nodesByNodeType;
            }
        }

        public DecorationNodesLoader(DecorationNodesLoaderConfig config, PrefabLoader prefabLoader)
        {
            Config = config;
            _prefabLoader = prefabLoader;
        }

        /// <summary>
        /// Clears results from any earlier run, parses placeholders and starts one node creation
        /// per specifier. When nothing is parsed or no creation is asynchronous, the count stays at
        /// zero and completion runs before this method returns.
        /// </summary>
        public void GenerateNodes(Action allNodesLoadedCallback = null)
        {
            _allNodesLoadedCallback = allNodesLoadedCallback;

            if (_billboards != null)
            {
                _billboards.Clear();
            }
            if (_faceDirections != null)
            {
                _faceDirections.Clear();
            }

            if (_nodesByNodeType != null)
            {
                NodesByNodeType.Clear();
            }

            List<DecorationNodeSpecifier> decorationNodeSpecifierList = DecorationNodesParser.ParseNodes(Config.targetGO);
            // Set before any creation starts so that CanDestroySpecifierAfterLoad sees this run's
            // value in callbacks that fire during the loop.
            _hasUserDefinedNodes = decorationNodeSpecifierList != null && decorationNodeSpecifierList.Exists(specifier => specifier.specifierType == DecorationNodeSpecifier.NodeSpecifierType.UserDefined);
            if (decorationNodeSpecifierList != null)
            {
                // The full count is added before the loop so a callback fired inside the loop
                // cannot reach zero before all specifiers are counted. Example: three specifiers
                // where the factory returns false for one. The count goes to 3 and drops to 2 in
                // the loop; if only the other two call back, the second of those callbacks brings
                // it to 0 and triggers completion.
                _asyncNodeLoadCount += (uint)decorationNodeSpecifierList.Count;
                for (int i = 0; i < decorationNodeSpecifierList.Count; i++)
                {
                    DecorationNodeSpecifier nodeSpecifier = decorationNodeSpecifierList[i];
                    bool asyncCreation = DecorationNodeFactory.GetDecorationNodeFactory().CreateDecorationNodeFromSpecifier(nodeSpecifier, Config.randomSeed, Config.decorationNodeDataSource, Config.userDefinedNodesDataSource, _prefabLoader, DecorationNodeLoadedCallback);
                    // A false return means the factory reports no asynchronous creation for this
                    // specifier, so it leaves the pending count here.
                    if (!asyncCreation)
                    {
                        _asyncNodeLoadCount--;
                    }
                }
            }


            // Covers an empty parse or all-synchronous creation; otherwise the last loaded
            // callback completes the load.
            if (_asyncNodeLoadCount <= 0)
            {
                HandleLoadComplete();
            }
        }

        /// <summary>
        /// Stores the new node id for one user-defined slot in the data source, destroys every node
        /// loaded so far and regenerates all of them so the change takes effect. It does nothing
        /// without a config and a user-defined data source.
        /// </summary>
        public void SetUserDefinedNodeAtIndex(int nodeIndex, int nodeId)
        {
            if (Config != null && Config.userDefinedNodesDataSource != null)
            {
                Config.userDefinedNodesDataSource.SetNodeIdForUserDefinedNodeAtIndex(nodeIndex, nodeId);                

                if (NodesByNodeType.Count > 0)
                {
                    foreach(KeyValuePair<string,List<GameObject>> node in NodesByNodeType)
                    {
                        var nodeList = node.Value;
                    
						if(nodeList != null)
						{
                            for (int i = 0; i < nodeList.Count; ++i)
                            {
                                UnityEngine.Object.Destroy(nodeList[i]);
                            }
						}
                    }
                    // Emptied here as well as in GenerateNodes so that no destroyed objects stay
                    // listed.
                    NodesByNodeType.Clear();
                }

                GenerateNodes();
            }
        }

        /// <summary>
        /// Points every gathered Billboard at the given camera; this has an effect only after a
        /// load has completed.
        /// </summary>
        public void SetupBillboards(UnityEngine.Camera camera)
        {
            if (_billboards != null)
            {
                foreach (Billboard billboard in _billboards)
                {
                    if (billboard != null)
                    {
                        billboard.SetCamera(camera);
                    }
                }
            }
        }

        /// <summary>
        /// Registers each gathered FaceDirection with the BillboardManager, first overwriting its
        /// direction when an override is given.
        /// </summary>
        public void RegisterFaceDirection(Vector3? overrideDirection = null)
        {
            if (_faceDirections != null)
            {
                foreach (FaceDirection faceDir in _faceDirections)
                {
                    if (faceDir != null)
                    {
                        if (overrideDirection != null)
                        {
                            faceDir.Direction = overrideDirection.Value;
                        }

                        BillboardManager.Instance.RegisterBillboard(faceDir);
                    }
                }
            }
        }

        /// <summary>
        /// Updates each gathered FaceDirection once more and then unregisters it from the
        /// BillboardManager.
        /// </summary>
        public void UnregisterFaceDirection(Vector3? overrideDirection = null)
        {
            if (_faceDirections != null)
            {
                foreach (FaceDirection faceDir in _faceDirections)
                {
                    if (faceDir != null)
                    {
                        faceDir.UpdateBillboard();

                        BillboardManager.Instance.UnregisterBillboard(faceDir);
                    }
                }
            }
        }

        /// <summary>
        /// Searches the whole target hierarchy, including nodes just parented into it, replaces
        /// both component sets and then fires the caller's callback.
        /// </summary>
        private void HandleLoadComplete()
        {
            Billboard[] billboardsInChildren = Config.targetGO.GetComponentsInChildren<Billboard>();
            if (billboardsInChildren != null)
            {
                _billboards = new HashSet<Billboard>(billboardsInChildren);
            }

            FaceDirection[] faceDirectionsInChildren = Config.targetGO.GetComponentsInChildren<FaceDirection>();
            if (faceDirectionsInChildren != null)
            {
                _faceDirections = new HashSet<FaceDirection>(faceDirectionsInChildren);
            }

            if (_allNodesLoadedCallback != null)
            {
                _allNodesLoadedCallback();
                _allNodesLoadedCallback = null;
            }
        }

        private void DecorationNodeLoadedCallback(GameObject loadedGO, DecorationNodeSpecifier nodeSpecifier)
        {
            // The pending count drops even when the node is discarded just below.
            _asyncNodeLoadCount--;

            // If the target has been destroyed, the new node is destroyed too and completion is
            // not run from this call.
            if (Config.targetGO == null)
            {
                UnityEngine.Object.Destroy(loadedGO);
                return;
            }

            if (loadedGO != null)
            {
                bool destroySpecifier = CanDestroySpecifierAfterLoad(nodeSpecifier);
                // When the placeholder is removed, the node takes its place under the
                // placeholder's parent; otherwise the node becomes a child of the placeholder.
                Transform parentTransform = destroySpecifier ? nodeSpecifier.parentTransform.parent : nodeSpecifier.parentTransform;

                if (destroySpecifier)
                {
                    UnityEngine.Object.Destroy(nodeSpecifier.parentTransform.gameObject);
                }

                // With worldPositionStays false and the local pose zeroed, the node sits at its
                // new parent's origin with the parent's orientation.
                loadedGO.transform.SetParent(parentTransform, false);
                loadedGO.transform.localPosition = Vector3.zero;
                loadedGO.transform.localRotation = Quaternion.identity;
                // Puts the node and its children on the same layer as the target object.
                loadedGO.SetLayerRecursively(Config.targetGO.layer, null);

                string nodeType = nodeSpecifier.nodeType;
                if (string.IsNullOrEmpty(nodeType)) {
                    nodeType = kNodeTypeKeyExact;
                }

                // The list for a node type is created when the first node of that type arrives.
                if (!NodesByNodeType.ContainsKey(nodeType))
                {
                    NodesByNodeType[nodeType] = new List<GameObject>();
                }

                NodesByNodeType[nodeType].Add(loadedGO);
            }

            // The callback that brings the count to zero completes the load.
            if (_asyncNodeLoadCount <= 0)
            {
                HandleLoadComplete();
            }
        }

        /// <summary>
        /// A placeholder is removed only when the shared setting allows it, the target holds no
        /// user-defined node (a change to one regenerates every node from the placeholders), it has
        /// a parent to take its place, and it has no Renderer of its own.
        /// </summary>
        private bool CanDestroySpecifierAfterLoad(DecorationNodeSpecifier nodeSpecifier)
        {
            if (!GameContextModel<AppConstants.ISharedConstants, AppConstants.SharedConstants>.Instance.DestroyDecorationNodeSpecifierAfterNodeLoaded)
                return false;

            if (_hasUserDefinedNodes)
                return false;

            if (nodeSpecifier.parentTransform.parent == null)
                return false;

            if (nodeSpecifier.parentTransform.GetComponent<Renderer>() != null)
                return false;

            return true;
        }
    }
}
