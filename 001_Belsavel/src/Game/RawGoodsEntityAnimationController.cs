/*
 * Drives a raw-goods producer's Animator from its model, setting exactly one of five state bools.
 * It subscribes to the parent train station's arrival event in Init and unsubscribes in OnDestroy,
 * so RefreshState runs whenever a train reaches the station.
 */
using UnityEngine;

using Belsavel.Core;

namespace Belsavel.Game {
    [RequireComponent(typeof(Animator))]
    public class RawGoodsEntityAnimationController : MonoBehaviour {
       
        public RawGoodsProducerEntityModel Model { get; private set; }
        public TrainStationAnimationController TrainStationController { get; private set;}

        private Animator _animator;
        /// <summary>
        /// Looked up lazily on first use and cached.
        /// </summary>
        public Animator Animator { get { return _animator ?? (_animator = gameObject.GetRequiredComponent<Animator>()); }}

        // Unity
        public void OnDestroy() {
            if (TrainStationController != null) {
                TrainStationController.OnTrainArriveAtStation -= RefreshState;
            }
        }

        // Public
        public void Init(RawGoodsProducerEntityModel model) {
            Model = model;
            // Searched among parents, so the station may be absent; every later use checks for
            // null.
            TrainStationController = this.gameObject.GetComponentInParent<TrainStationAnimationController>();
            if (TrainStationController != null) {
                TrainStationController.OnTrainArriveAtStation += RefreshState;
            }
        }

        public void RefreshState() {
            // All five bools are cleared first so that only the one chosen below is left true.
            Animator.SetBool("Locked", false);
            Animator.SetBool("Construction", false);
            Animator.SetBool("Idle", false);
            Animator.SetBool("Active", false);
            Animator.SetBool("Ready", false);

            // Checks run in priority order: locked (construction if it can be unlocked), ready,
            // active, idle.
            if (Model.IsLocked) {
                if (Model.CanUnlock) {
                    Animator.SetBool("Construction", true);
                } else {
                    Animator.SetBool("Locked", true);
                }
            } else if (Model.IsReady) {
                Animator.SetBool("Ready", true);
            } else if (Model.IsQueued && TrainStationController != null && TrainStationController.AnimationState == TrainStationAnimationController.TrainAnimationState.IN_STATION) {
                Animator.SetBool("Active", true);
            } else {
                Animator.SetBool("Idle", true);
            }
        }
    }
}
