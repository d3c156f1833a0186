/*
 * A MonoBehaviour for a raw-goods producer cell. On Awake it removes the selection and tap
 * components, builds a RawGoodsProducerCellModel from the AppCell's id and sizes any BoxCollider
 * from the train-station values in AppConstants. Its public methods pass package and global craft
 * queue queries straight to that model.
 */
using System.Collections.Generic;
using UnityEngine;

using Belsavel.InputHandling;
using Belsavel.Core;

namespace Belsavel.Game {

    public class RawGoodsProducerCellBehaviour : MonoBehaviour {

        // Public
        public RawGoodsProducerCellModel Model { get; protected set; }

        // Unity
        void Awake() {
            // remove anything that will intercept our input
            (this as Component).RemoveComponent<SelectableObject>();
            (this as Component).RemoveComponent<TappableObject>();

            var cell = GetComponent<AppCell>();
            // Needs an AppCell on the same GameObject, because its CellId keys the model.
            Model = new RawGoodsProducerCellModel(cell.CellId);

            var collider = GetComponent<BoxCollider>();
            // The collider is optional; when it exists, its center and size come from the
            // constants and not from the prefab.
            if (collider != null) {
                collider.center = GameContextModel<AppConstantsMessage, AppConstants>.Instance.TrainStationColliderCenter;    
                collider.size =   GameContextModel<AppConstantsMessage, AppConstants>.Instance.TrainStationColliderSize; 
            }
        }  
             
        // Public
        public List<int> PackageCraftIdList() {
            // Each query below returns the model's answer unchanged.
            return Model.PackageCraftIdList();
        }

        public int PackageUnlockCityHallLevel(int craftId) {
            return Model.PackageUnlockCityHallLevel(craftId);
        }

        public bool IsPackageAvailable(int craftId) {
            return Model.IsPackageAvailable(craftId);
        }

        // v2: queue id list
        public List<int> GlobalCraftQueueIds() {
            return Model.GlobalCraftQueueIds();
        }

        // v2: queue unlock level
        public int GlobalCraftQueueUnlockCityHallLevel(int globalCraftQueueId) {
            return Model.GlobalCraftQueueUnlockCityHallLevel(globalCraftQueueId);
        }

        // v2: queue level requirement
        public bool GlobalCraftQueueMeetsLevelRequirement(int globalCraftQueueId) {
            return Model.GlobalCraftQueueMeetsLevelRequirement(globalCraftQueueId);
        }

    }
}
