/*
 * Collects SkinnedMeshRenderers into one Mesh Baker combined skinned mesh, batching additions and
 * removals. AddBake and RemoveBake only queue renderers and mark the mesh dirty; LateUpdate
 * applies the whole batch in one AddDeleteGameObjects call and raises MeshUpdated. Nothing is
 * baked until LinkAssets has loaded the bake results, the material and the configurator. A board
 * teardown clears the link and re-queues the baked renderers, so the next successful link rebuilds
 * the mesh.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Belsavel.Core
{
    public class MeshBakerManager : MonoBehaviour
    {
        #region Private Properties
        private const string kSingletonName = "MeshBakerManager";
        /// <summary>
        /// Filled on first access to Instance with the registry's default manager, which need not
        /// be this object.
        /// </summary>
        private static MeshBakerManager _instance;
        #endregion

        #region Public InspectorDefined Properties
        public MB3_MeshBakerCommon meshbaker;
        public MB2_UpdateSkinnedMeshBoundsFromBounds boundsScript;
        public SkinnedMeshRenderer skinnedMesh;

        public string setMeshbakerToLayer;

        public string meshbakerResultName;
        public string meshbakerMaterial;
        #endregion

        #region Private Inspector Defined Properties
        [SerializeField]
        private MeshBakerManagerConfigurator _configurator;
        #endregion

        /// <summary>
        /// Renderers queued since the last bake. AddBake and RemoveBake each take the renderer out
        /// of the other set, so a renderer is never in both.
        /// </summary>
        private HashSet<SkinnedMeshRenderer> _pendingRenderersToAdd;
        private HashSet<SkinnedMeshRenderer> _pendingRenderersToDelete;
        /// <summary>
        /// Renderers currently in the baked mesh; checked so that a renderer is never queued for
        /// adding twice or deleted while absent.
        /// </summary>
        private HashSet<SkinnedMeshRenderer> _allContainedRenderers;
        /// <summary>
        /// Captured when LinkAssets finishes and reassigned to the skinned mesh after each bake
        /// that adds objects.
        /// </summary>
        private Material _overrideMaterial;
        private List<GameObject> _cachedObjectsToAddList;
        private List<GameObject> _cachedObjectsToDeleteList;

        private bool _meshIsDirty;
        private bool _meshBakingPaused;
        private bool _assetLinked;

        /// <summary>
        /// Static and shared by every manager; the empty delegate lets UpdateMesh raise it even
        /// when nothing has subscribed.
        /// </summary>
        public static event Action MeshUpdated = delegate() {};

        public static MeshBakerManager Instance
        {
            get
            {
                if(_instance == null)
                {
                    _instance = MeshBakerManagerRegistry.Instance.GetMeshBakerManager();
                }
                return _instance;
            }
        }
        #region MonoBehaviour Methods
        private void Awake()
        {
            // Starts from an empty combined mesh and an empty bounds list, because
            // ProcessMeshUpdate only adds and removes relative to what it has already baked.
            meshbaker.ClearMesh();
            if(boundsScript != null)
            {
                boundsScript.objects = new List<GameObject>();
            }

            _pendingRenderersToAdd = new HashSet<SkinnedMeshRenderer>();
            _pendingRenderersToDelete = new HashSet<SkinnedMeshRenderer>();
            _allContainedRenderers = new HashSet<SkinnedMeshRenderer>();
            _cachedObjectsToAddList = new List<GameObject>();
            _cachedObjectsToDeleteList = new List<GameObject>();

            _assetLinked = false;
            _meshIsDirty = false;

            StartCoroutine(LinkAssets());

            Belsavel.Core.GameContext.GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
            Belsavel.CellBoard.BoardManager.OnBoardWillDestroy += HandleOnBoardWillDestroy;
            DeviceUtils.DidReceiveMemoryWarning += HandleDidReceiveMemoryWarning;
        }

        void HandleDidReceiveMemoryWarning()
        {
            meshbaker.OnReceiveMemoryWarning();
        }


        private void OnDestroy()
        {
            Belsavel.Core.GameContext.GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
            Belsavel.CellBoard.BoardManager.OnBoardWillDestroy -= HandleOnBoardWillDestroy;
            DeviceUtils.DidReceiveMemoryWarning -= HandleDidReceiveMemoryWarning;
        }

        private void LateUpdate()
        {
            ProcessMeshUpdate();
        }
        #endregion

        #region Public Methods
        public void PauseBaking()
        {
            _meshBakingPaused = true;
        }

        public void ResumeBaking()
        {
            _meshBakingPaused = false;
        }

        /// <summary>
        /// Cancels any pending removal first, so an add that follows a remove leaves the renderer
        /// baked. The renderer is queued only when it is not already baked or queued.
        /// </summary>
        public void AddBake(SkinnedMeshRenderer meshRenderer)
        {
            _pendingRenderersToDelete.Remove(meshRenderer);
            if(!_allContainedRenderers.Contains(meshRenderer) && _pendingRenderersToAdd.Add(meshRenderer))
            {
                _meshIsDirty = true;
            }
        }

        /// <summary>
        /// A renderer still waiting to be added is just dropped from the queue; only a baked
        /// renderer is queued for deletion. With updateImmediately the batch is processed now, but
        /// ProcessMeshUpdate still does nothing while unlinked or paused.
        /// </summary>
        public void RemoveBake(SkinnedMeshRenderer meshRenderer, bool updateImmediately = false)
        {
            _pendingRenderersToAdd.Remove(meshRenderer);
            if(_allContainedRenderers.Contains(meshRenderer))
            {
                if(_pendingRenderersToDelete.Add(meshRenderer))
                {
                    _meshIsDirty = true;
                }

                if(updateImmediately)
                {
                    ProcessMeshUpdate();
                }
            }
        }
        #endregion


        #region Private Methods
        void ProcessMeshUpdate()
        {
            // While paused or unlinked the dirty flag is kept, so the queued batch is applied on
            // the first LateUpdate after ResumeBaking or after LinkAssets completes.
            if(!_assetLinked || !_meshIsDirty || _meshBakingPaused)
            {
                return;
            }

            _cachedObjectsToAddList.Clear();

            foreach(SkinnedMeshRenderer renderer in _pendingRenderersToAdd)
            {
                // Renderers destroyed while queued compare equal to null and are skipped.
                // Renderers that AddToMeshBaker hid are enabled again here as they enter the bake.
                if(renderer != null)
                {
                    renderer.enabled = true;
                    _cachedObjectsToAddList.Add(renderer.gameObject);

                    if(boundsScript != null)
                    {
                        boundsScript.objects.Add(renderer.gameObject);
                    }

                    _allContainedRenderers.Add(renderer);
                }
            }

            _cachedObjectsToDeleteList.Clear();

            foreach(SkinnedMeshRenderer renderer in _pendingRenderersToDelete)
            {
                if(renderer != null)
                {
                    _cachedObjectsToDeleteList.Add(renderer.gameObject);

                    if(boundsScript != null)
                    {
                        boundsScript.objects.Remove(renderer.gameObject);
                    }

                    _allContainedRenderers.Remove(renderer);
                }
            }

            // Additions and deletions go to the baker in one call; UpdateMesh then applies the
            // result and notifies MeshUpdated listeners.
            meshbaker.AddDeleteGameObjects(_cachedObjectsToAddList.ToArray(), _cachedObjectsToDeleteList.ToArray(), true);

            UpdateMesh();

            // Layer and material are reapplied only when objects were added; a batch that only
            // deletes keeps the current ones.
            if (_cachedObjectsToAddList.Count > 0)
            {
                if (!string.IsNullOrEmpty(setMeshbakerToLayer))
                {
                    gameObject.SetLayerRecursively(setMeshbakerToLayer);
                }
                skinnedMesh.sharedMaterial = _overrideMaterial;
            }

            _pendingRenderersToAdd.Clear();
            _pendingRenderersToDelete.Clear();

            _meshIsDirty = false;
        }

        void UpdateMesh()
        {
            meshbaker.Apply();
            MeshUpdated();
        }

        IEnumerator LinkAssets()
        {
            // The order is bake results, then material, then configurator. A load error in either
            // of the first two ends the coroutine with _assetLinked still false, so nothing bakes
            // until a later call succeeds.
            if(!String.IsNullOrEmpty(meshbakerResultName))
            {
                AssetLoadRequest meshbakerResultRequest = AssetManager.Instance.LoadAsset(meshbakerResultName + ".asset");
                yield return StartCoroutine(meshbakerResultRequest);
                if(String.IsNullOrEmpty(meshbakerResultRequest.Error))
                {
                    MB2_TextureBakeResults bakeResult = meshbakerResultRequest.Asset<MB2_TextureBakeResults>();
                    meshbaker.textureBakeResults = bakeResult;
                }
                else
                {
                    yield break;
                }
            }

            // The material is loaded only when the skinned mesh has none, so a relink keeps the
            // material already assigned.
            if (!String.IsNullOrEmpty(meshbakerMaterial) && skinnedMesh.sharedMaterial == null)
            {
                AssetLoadRequest materialRequest = AssetManager.Instance.LoadAsset(meshbakerMaterial + ".mat");
                yield return StartCoroutine(materialRequest);
                if(String.IsNullOrEmpty(materialRequest.Error))
                {
                    var bakeMaterial = materialRequest.Asset<Material>();
                    skinnedMesh.sharedMaterial = bakeMaterial;
                }
                else
                {
                    yield break;
                }
            }

            if(_configurator != null)
            {
                // Linking does not stop when the configurator fails: its coroutine just ends early
                // and this one continues.
                yield return StartCoroutine(_configurator.Configure(this));
            }

            _assetLinked = true;
            // Read after the configurator runs, so a material it swapped in is the one reapplied
            // after bakes.
            _overrideMaterial = skinnedMesh.sharedMaterial;
        }
        #endregion

        #region Event handlers
        private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            // Relinks after HandleOnBoardWillDestroy cleared _assetLinked. The re-queued renderers
            // are baked on the next LateUpdate once linking finishes.
            if(updatedKeys.ContainsKey("Board"))
            {
                // Relink the textures as now we're waiting for the board to be set
                StartCoroutine(LinkAssets());
            }
        }

        /// <summary>
        /// Clears the baked mesh and re-queues every contained renderer not pending deletion for
        /// adding, so they are rebaked once LinkAssets completes again.
        /// </summary>
        private void HandleOnBoardWillDestroy()
        {
            _assetLinked = false;

            meshbaker.ClearMesh();
            if(boundsScript != null)
            {
                boundsScript.objects.Clear();
            }
            // Renderers already queued for deletion are dropped instead of re-queued, while
            // pending additions stay queued with the rest.
            _allContainedRenderers.ExceptWith(_pendingRenderersToDelete);
            _pendingRenderersToDelete.Clear();

            foreach(SkinnedMeshRenderer renderer in _allContainedRenderers)
            {
                _pendingRenderersToAdd.Add(renderer);
            }
            _allContainedRenderers.Clear();

            _meshIsDirty = true;
        }
        #endregion
    }
}
