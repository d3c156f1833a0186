/*
 * Handles a building cell whose construction is done and is waiting for a tap. Entering the state
 * pools the finished prefab, subscribes to selection changes and shows a call-to-action marker. A
 * tap on that marker and a selection of the building run the same finishing path. It checks that
 * finalizing is allowed, deselects, hides the marker, plays a completion effect and sound, and
 * sends the tap that finishes the building. The selection subscription is removed on state exit
 * and again on destroy.
 */
using UnityEngine;

using Belsavel.Audio;
using Belsavel.Core;
using Belsavel.CellBoard;
using Belsavel.InputHandling;

namespace Belsavel.Game
{
    public class AppCellBuildingReadyToFinishStateMachineBehaviour : AppCellBuildingStateMachineBehaviour, ICTATap, ISelectionSubscriber
    {
        [SerializeField] private string _buildingCompleteEffect = null;
        [SerializeField] private string _poiCompleteEffect = null;
        [SerializeField] private string _landmarkCompletedEffectPrefix = null;
        [SerializeField] private string _timedOrderSetCompleteEffect = null;
        /// <summary>
        /// An empty value is replaced by the class name on first entry and kept from then on, since
        /// the field itself is overwritten.
        /// </summary>
        [SerializeField] private string ctaStateName = string.Empty;
        [SerializeField] Vector3 ctaOffset;

        public override void OnStateEnter(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            PrefabPooler.PoolPrefab(AppBuildingBehaviour.ConstructedCellItemPrefabName);
            SelectionManager.Instance.AddSubscriber(this);
            if(string.IsNullOrEmpty(ctaStateName))
            {
                // Default state name is the name of this behaviour's class
                ctaStateName = GetType().Name;
            }
            AppBuildingBehaviour.ShowCTA(ctaStateName, ctaOffset, this);
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex)
        {
            SelectionManager.Instance.RemoveSubscriber(this);
        }

        private void OnDestroy()
        {
            if(SelectionManager.IsInstantiated())
            {
                SelectionManager.Instance.RemoveSubscriber(this);
            }
        }   

        // Listen to changes in the building's selection
        private void OnBuildingCellSelected()
        {
            // If finalizing isn't allowed, the tap does nothing: there is no deselect and the
            // marker stays.
            if(!AppBuildingBehaviour.CanFinalizeBuilding)
                return;

            // Deselect it, in case it was selected
           SelectionManager.Instance.Deselect();     

            // To hide effects (particles)
            AppBuildingBehaviour.HideCTA();  

            // Play completed effect
            string completedEffectPrefabName = null;
            // Effects are tried in a fixed priority (POI, timed order, landmark, then default),
            // and each case needs both its matching building kind and a non-empty effect name. A
            // landmark, for instance, gets the prefix plus its own suffix.
            if(!string.IsNullOrEmpty(_poiCompleteEffect) && AppBuildingBehaviour.IsPOIBuilding)
            {
                // Use poi complete effect if there is one
                completedEffectPrefabName = _poiCompleteEffect;
            }
            else if(!string.IsNullOrEmpty(_timedOrderSetCompleteEffect) && AppBuildingBehaviour.IsTimedOrderBuilding)
            { 
                // Use timed order set complete effect if there is one
                completedEffectPrefabName = _timedOrderSetCompleteEffect;
            }
            else if(!string.IsNullOrEmpty(_landmarkCompletedEffectPrefix) && AppBuildingBehaviour.IsLandmark)
            {           
                // Use specific landmark complete effect
                completedEffectPrefabName = _landmarkCompletedEffectPrefix + AppBuildingBehaviour.LandmarkCompleteEffectSuffix;
            }
            else if(!string.IsNullOrEmpty(_buildingCompleteEffect))
            {
                // Use default building complete effect
                completedEffectPrefabName = _buildingCompleteEffect;
            }

            if(!string.IsNullOrEmpty(completedEffectPrefabName))
            {
                // A temporary loader is added to the cell pivot to spawn the effect there, and it
                // is destroyed in its callback once the object exists.
                PrefabLoader prefabLoader = AppBuildingBehaviour.CellPivot.AddComponent<PrefabLoader>();
                prefabLoader.InstantiateObject(completedEffectPrefabName, delegate(GameObject obj)
                    {
                        // Remove the loader once the effect has been instantiated
                        Object.Destroy(prefabLoader);
                    }
                );
            }

            AppBuildingBehaviour.TapToFinishBuilding();

            Singleton<AudioController>.Instance.PlaySFXForAction("buildingComplete");
            
        }

        public void OnCTATap()
        {
            OnBuildingCellSelected();
        }

        public void OnManagedSelection()
        {
            // Every subscriber hears each managed selection, so only a selection of this
            // building's own object triggers finishing.
            if(SelectionManager.Instance.IsSelected(BuildingBehaviour.gameObject))
            {
                OnBuildingCellSelected();
            }
        }

        public void OnManagedDeselection()
        {
            // Do nothing;
        }

        public bool IsActive()
        {
            return true;
        }
    }
}
