/*
 * Controls one raw-goods producer entity on the board. At start it builds its
 * RawGoodsProducerEntityModel and loads the entity art prefab under the Pivot child. It mirrors
 * the model's queue state into animator booleans and tappable call-to-action prompts, refreshing
 * the animator on slot unlocks and city hall level changes. Each exit from a tracked animator
 * state also refreshes the art animation and the CTA. Taps invoke OnTapped, UnlockSlot performs an
 * unlock, and highlighting swaps the art's materials through a MaterialCache.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Belsavel.CellBoard;
using Belsavel.GlobalCraftQueue;
using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.InputHandling;
using Belsavel.Game;

namespace Belsavel.Game
{
    public class RawGoodsProducerEntityBehaviour : CraftingEntityBehaviour, ICTATap
    {
        // const strings for the asset prefab hierarchy names
        private const string kPivotName = "Pivot";
        /// <summary>
        /// Names the art prefab that is instantiated under the Pivot child once the entity items
        /// are loaded.
        /// </summary>
        private const string kEntityArtPrefabName = "trainstation_entity_art_prefab";
        /// <summary>
        /// MaterialCache keys: "default" holds the original materials saved after the art loads,
        /// and "highlighted" holds the glow materials built on the first highlight.
        /// </summary>
        private const string kDefaultMaterialKey = "default";
        private const string kHighlightedMaterialKey = "highlighted";

        // const strings for state bycicle
        private const string kIdleState = "Idle";
        /// <summary>
        /// Serve as animator state and parameter names; kIdleState is only watched for state exit
        /// and is never set as a bool.
        /// </summary>
        private const string kLockedState = "Locked";
        private const string kQueuedState = "Queued";
        private const string kUnlockReadyState = "UnlockReady";
        private const string kReadyToCollectState = "ReadyToCollect";

        private const string kExpandTrainStationActionAudio = "expandTrainStation";

        // Action tracking key names
        private const string UNLOCK_AVAILABLE = "RawGoodsSlotUnlockAvailable";
        /// <summary>
        /// RefreshCTA shows EMPTY_STATE on idle queues and UNLOCK_AVAILABLE on locked queues that
        /// can be unlocked.
        /// </summary>
        private const string EMPTY_STATE = "RawGoodsEmptyState";

        [SerializeField]
        private Vector3 _progressBarOffset;
        public Vector3 ProgressBarOffset
        {
            get { return _progressBarOffset; }
        }

        // editor serializable fields
        [SerializeField]
        private PrefabLoader _prefabLoader;

        // material manipulation fields
        [SerializeField]
        public string shaderName = "Unlit/Texture";
        /// <summary>
        /// Created lazily by ShadersToInclude and seeded only with shaderName.
        /// </summary>
        private HashSet<string> _shadersToInclude;
        [SerializeField]
        private string _highlightShaderName;
        [SerializeField]
        private float _highlightGlowIntensity = 0.1f;
        /// <summary>
        /// Goes to the highlight material as _Frequency, while _highlightGlowIntensity goes in as
        /// _MaxGlow.
        /// </summary>
        [SerializeField]
        private int _highlightGlowFrequency;
        [SerializeField]
        private string _brdfMapName;
        /// <summary>
        /// Stays null until the load callback runs, and HighlightEntity sets _BrdfMap only when it
        /// is non-null.
        /// </summary>
        private Texture _brdfMap;

        /// <summary>
        /// Starts as an empty delegate, so invoking it works with no subscribers.
        /// </summary>
        public Action OnTapped = () => { };

        private MultiEntityItem _entityItem;
        private RawGoodsEntityAnimationController _animationVisualization;
        private GameObject _loadedArtItem;
        private AnimatorStateMachineAdapter _animatorAdapter;
        private CTATappableBehaviour _cta;

        /// <summary>
        /// Lists the states that get a StateExit callback in HandleAwake and lose it in
        /// HandleOnDestroy.
        /// </summary>
        private static readonly List<string> AllStates = new List<string>()
        {
            kIdleState,
            kLockedState,
            kQueuedState,
            kUnlockReadyState,
            kReadyToCollectState
        };

        /// <summary>
        /// Stays null when HandleStart finds no entity message or cell behaviour.
        /// </summary>
        public RawGoodsProducerEntityModel Model { get; protected set; } //per train station
        public MaterialCache MaterialCache { get; private set; }

        // this keeps track of what shaders to include in the highlight effect
        private HashSet<string> ShadersToInclude
        {
            get
            {
                if (_shadersToInclude == null)
                {
                    _shadersToInclude = new HashSet<string>();
                    _shadersToInclude.Add(shaderName);
                }
                return _shadersToInclude;
            }
        }

        protected override void HandleAwake()
        {
            GlobalCraftQueueManager.OnGlobalCraftSlotUnlocked += HandleGlobalCraftSlotUnlocked;
            AppUserInfo.OnAppUserInfoChanged += HandleAppUserInfoChanged;
            // The adapter has to exist before the state callbacks below can be registered on it.
            _animatorAdapter = gameObject.GetOrAddComponent<AnimatorStateMachineAdapter>();

            for (int i=0; i<AllStates.Count; i++)
            {
                _animatorAdapter.AddAnimatorStateCallback(AllStates[i], AnimatorStateEventBitmask.StateExit, OnAnimationStateExit);
            }

            // Load the BRDF map if there's one
            if (!String.IsNullOrEmpty(_brdfMapName))
            {
                // Loads asynchronously, so _brdfMap stays null until this callback runs.
                TextureLoader.LoadTextureOnObject(gameObject, _brdfMapName, (Texture loadedTexture) =>
                {
                    _brdfMap = loadedTexture;
                });
            }
        }

        protected override void HandleStart()
        {
            _entityItem = gameObject.GetComponentInParent<MultiEntityItem>();
            if (_entityItem == null)
            {
                // Without a parent MultiEntityItem, no model is built and no art is loaded.
                return;
            }
            RawGoodsProducerCellBehaviour cellBehaviour = _entityItem.GetComponent<RawGoodsProducerCellBehaviour>();
            EntityBehaviour entityBehaviour = gameObject.GetComponent<EntityBehaviour>();
            // The model is created only when both the entity message and the cell behaviour are
            // present.
            if (entityBehaviour != null && entityBehaviour.EntityMessage != null && cellBehaviour != null)
            {
                Model = new RawGoodsProducerEntityModel(entityBehaviour.EntityMessage.entityId, cellBehaviour.Model);
                // The object name carries the queue id, e.g. queue 12 gives TrainQueue(12).
                gameObject.name = "TrainQueue(" + Model.CraftQueueId + ")";
            }
            // Covers both orders: setup runs now if the items have already loaded, otherwise it
            // waits for the event.
            if (_entityItem.AreEntityItemsLoaded)
            {
                HandleEntityItemsLoaded();
            }
            else
            {
                _entityItem.EntityItemsLoaded += HandleEntityItemsLoaded;
            }
        }

        protected override void HandleOnDestroy()
        {
            // Static events hold their handlers, so they must be removed here or they would keep
            // calling into a destroyed behaviour.
            GlobalCraftQueueManager.OnGlobalCraftSlotUnlocked -= HandleGlobalCraftSlotUnlocked;
            AppUserInfo.OnAppUserInfoChanged -= HandleAppUserInfoChanged;

            if (_entityItem != null)
            {
                _entityItem.EntityItemsLoaded -= HandleEntityItemsLoaded;
            }

            for (int i=0; i<AllStates.Count; i++)
            {
                _animatorAdapter.RemoveAnimatorStateCallback(AllStates[i], AnimatorStateEventBitmask.StateExit, OnAnimationStateExit);
            }
        }

        // Tunable name
        protected override string StateMachineName()
        {
            return "RawGoodsEntityStateMachine";
        }

        public override void RefreshAnimatorState()
        {
            // A queue that is unlocked and still has time left sets Queued true and ReadyToCollect
            // false, and the two flip when time reaches zero. A locked queue sets Locked, and also
            // UnlockReady when CanUnlock is true.
            _animator.SetBool(kReadyToCollectState, !Model.IsLocked && Model.IsReady);
            _animator.SetBool(kLockedState, Model.IsLocked);
            _animator.SetBool(kUnlockReadyState, (Model.IsLocked && Model.CanUnlock));
            _animator.SetBool(kQueuedState, !Model.IsLocked && Model.IsQueued && !Model.IsReady);
        }

        private void OnAnimationStateExit()
        {
            // Each state exit brings the art animation and the CTA back in line with the model.
            RefreshVisualization();
        }

        private void RefreshVisualization()
        {
            if (_animationVisualization != null)
            {
                _animationVisualization.RefreshState();
            }

            RefreshCTA();
        }

        // This is where we load our entity modifiers
        private void HandleEntityItemsLoaded()
        {
            if (_prefabLoader == null)
            {
                _prefabLoader = gameObject.GetOrAddComponent <PrefabLoader>();
            }

            Pivot = transform.FindChild(kPivotName);

            _prefabLoader.InstantiateObject(kEntityArtPrefabName, (loadedGO) =>
            {
                _loadedArtItem = loadedGO;
                // With worldPositionStays false, the art takes the pivot's local frame.
                _loadedArtItem.transform.SetParent(Pivot, false);
                // The animation controller is bound to the model before the first visual refresh
                // uses it.
                _animationVisualization = _loadedArtItem.AddComponent<RawGoodsEntityAnimationController>();
                _animationVisualization.Init(Model);

                RefreshContainers();
                RefreshVisualization();

                MaterialCache = new MaterialCache(_loadedArtItem);
                // Default materials are saved only once the art exists; HighlightEntity and
                // UnhighlightEntity both do nothing until MaterialCache is set.
                MaterialCache.Save(kDefaultMaterialKey, true);
            }, null);
        }

        public void OnReadyStateChanged()
        {
            RefreshAnimatorState();
        }

        private void HandleAppUserInfoChanged(AppUserInfo.AppUserInfoKeyType keyType)
        {
            // Other user-info keys are ignored.
            if (keyType == AppUserInfo.AppUserInfoKeyType.CityHallLevel)
            {
                RefreshAnimatorState();
            }
        }

        public void HandleGlobalCraftSlotUnlocked(int craftQueueId, int unused)
        {
            // Unlock events for other queues are ignored.
            if (craftQueueId == this.CraftQueueId)
            {
                RefreshAnimatorState();
            }
        }

        public void ShowCTA(string ctaStateName, ICTATap del)
        {
            if (_cta == null)
            {
                // The CTA component is added on first use and reused after that.
                _cta = gameObject.GetOrAddComponent<CTATappableBehaviour>();
            }
            _cta.ShowTappableCTAForState(ctaStateName, del);
        }

        public void HideCTA()
        {
            if (_cta != null)
            {
                _cta.HideCTA();
            }
        }

        
        public virtual void OnCTATap()
        {
            OnTapped();
        }

        private void RefreshCTA()
        {
			// The order sets priority: a locked queue that can be unlocked gets the unlock prompt
			// and an idle queue the empty prompt. A queued queue, or a locked one that cannot be
			// unlocked, hides the CTA.
			if (Model.IsLocked && Model.CanUnlock)
			{
				ShowCTA(UNLOCK_AVAILABLE, this);
			}
			else if (Model.IsIdle)
			{
				ShowCTA(EMPTY_STATE, this);
			}
			else
			{
				HideCTA();
			}
        }

        private void RefreshContainers()
        {
            // _cta exists only after a CTA has been shown, so before that its container refresh is
            // skipped.
            if (_cta != null) { _cta.RefreshContainer(); }
            RefreshDooberContainer();
        }

        public void UnlockSlot()
        {
            // Does nothing unless the queue is locked and can be unlocked.
            if (Model.IsLocked && Model.CanUnlock)
            {
                if (SelectionManager.Instance.IsSelected(this.gameObject))
                {
                    SelectionManager.Instance.Deselect();
                }
                // The cell model unlocks its first level-eligible locked queue, which may belong
                // to another entity, and then only this entity's animator is refreshed.
                Model.CellModel.UnlockNextGlobalCraftQueue();
                AudioController.Instance.PlaySFXForAction(kExpandTrainStationActionAudio);
                RefreshAnimatorState();
            }
        }

        private void OnObjectTapEnded(TappableObject tappableObject)
        {
            OnTapped();
        }

        //These methods help to highlight this entity when placing an entity next to it
        public void HighlightEntity()
        {
            if (MaterialCache != null && !String.IsNullOrEmpty(_highlightShaderName))
            {
                // After the first build, the highlighted materials come back from the cache
                // instead of being rebuilt.
                if (MaterialCache.Exists(kHighlightedMaterialKey))
                {
                    MaterialCache.Restore(kHighlightedMaterialKey);
                }
                else
                {
                    if (Shader.Find(_highlightShaderName) == null)
                    {
                        // If the shader is missing, nothing is changed or cached, so the next call
                        // tries again.
                        return;
                    }
                    // One highlight material is assigned as sharedMaterial to every matching
                    // renderer.
                    Material highlightMaterial = new Material(Shader.Find(_highlightShaderName));
                    highlightMaterial.SetFloat("_Frequency", _highlightGlowFrequency);
                    highlightMaterial.SetFloat("_MaxGlow", _highlightGlowIntensity);

                    if (highlightMaterial.HasProperty("_BrdfMap") && _brdfMap != null)
                    {
                        highlightMaterial.SetTexture("_BrdfMap", _brdfMap);
                    }

                    Renderer[] renderers = _loadedArtItem.GetComponentsInChildren<Renderer>(true);
                    foreach (var renderer in renderers)
                    {
                        if (renderer.sharedMaterial == null)
                        {
                            continue;
                        }

                        // Check if we should highlight this body part.
                        if ((ShadersToInclude != null) && (!ShadersToInclude.Contains(renderer.sharedMaterial.shader.name)))
                        {
                            continue;
                        }

                        // Restore the highlight effect, but keep the current texture.
                        Texture curTexture = renderer.sharedMaterial.mainTexture;
                        renderer.sharedMaterial = highlightMaterial;
                        if (curTexture != null)
                        {
                            // Renderer.material returns a per-renderer instance, so each part
                            // keeps its own texture without writing into the shared highlight
                            // material.
                            renderer.material.mainTexture = curTexture;
                        }
                    }

                    // Saving the highlighted state lets later calls restore it instead of
                    // rebuilding it.
                    MaterialCache.Save(kHighlightedMaterialKey, true);
                }
            }
        }

        public void UnhighlightEntity()
        {
            if (MaterialCache != null)
            {
                // Restores the materials saved right after the art loaded.
                MaterialCache.Restore(kDefaultMaterialKey);
            }
        }
    }
}
