/*
 * Keeps a train at a raw-goods station while any global craft queue slot for it is still running.
 * Each frame it counts slots with time remaining and, when the count changes, RefreshState either
 * creates an incoming train or starts a delayed dismissal. A train entering its IDLE state marks
 * the station IN_STATION and raises OnTrainArriveAtStation, which producer animation controllers
 * listen to. Trains are spawned through a PrefabLoader on a separate holder object that is
 * destroyed with this component.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

using Belsavel.Core;
using Belsavel.GlobalCraftQueue;

namespace Belsavel.Game {

    [RequireComponent(typeof(RawGoodsProducerCellBehaviour))]
    public class TrainStationAnimationController : MonoBehaviour {

        public enum TrainAnimationState {
            ABSENT,
            IN_STATION,
            INCOMING
        }

        public event Action OnTrainArriveAtStation = () => {};

        // Private
        private RawGoodsProducerCellBehaviour _rawGoodsProducerCellBehaviour;
        private PrefabLoader _prefabLoader;
        private int _numCraftsInProgress = 0;
        /// <summary>
        /// World position of the holder object that spawned trains are attached to.
        /// </summary>
        private static Vector3 kTrainHolderOffset = new Vector3(2, 0, -10);

        // Public
        public TrainAnimationState AnimationState { get; private set; }
        public TrainAnimationController CurrentTrain { get; private set; }

        // Unity
        private void Start() {
            if(_rawGoodsProducerCellBehaviour == null) {
                _rawGoodsProducerCellBehaviour = gameObject.GetRequiredComponent<RawGoodsProducerCellBehaviour>();
            }
          
            // Create a dummy GameObject for PrefabLoader to attach the train to
            var go = new GameObject();
            // The holder is a separate, unparented object, so OnDestroy must destroy it
            // explicitly.
            go.transform.position = kTrainHolderOffset;
            _prefabLoader = go.AddComponent<PrefabLoader>();

            AnimationState = TrainAnimationState.ABSENT;

            // Seeded before the first RefreshState so that Update does not refresh again for the
            // same count.
            _numCraftsInProgress = CalculateNumCraftsInProgress();
          
            RefreshState();
        }

        private void OnDestroy() {
            if (_prefabLoader != null) {
                Destroy(_prefabLoader.gameObject);
            }
        }

        private int CalculateNumCraftsInProgress() {
            int count = 0;

            // loop over all the global queues
            List<int> globalQueueIds = _rawGoodsProducerCellBehaviour.Model.GlobalCraftQueueIds();
            // Counts running slots across every queue, e.g. two queues with remaining times {30,
            // 0} and {5} give 2.
            for (int i = 0; i < globalQueueIds.Count; ++i) {
                // check if the globalqueue's user data is available
                if (UserGlobalCraftQueueList.Instance.ContainsKey (globalQueueIds [i])) {
                    UserGlobalCraftQueueMessage userGlobalQueueMessage = UserGlobalCraftQueueList.Instance [globalQueueIds[i]];
                    // user may not have crafts queued, check before proceeding
                    if (userGlobalQueueMessage.queueCrafts != null) {
                        // get time for all slots on this queue
                        Dictionary<int, long> slotTimeMap = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager ().GetTimeRemainingForSlots (globalQueueIds[i], TimeUtils.Now);

                        // see how many of those slots have extra time remaining past the server timestamp
                        foreach (var pair in slotTimeMap) {
                            // Only slots with a positive remaining time count; finished or idle
                            // slots report zero or less.
                            if(pair.Value > 0) {
                                ++count;
                            }
                        }
                    }
                }
            }

            return count;
        }

        private void Update() {
            // RefreshState could get expensive, so only call if crafts in progress # has changed
            int newCount = CalculateNumCraftsInProgress();
            // The count is recomputed every frame, but RefreshState runs only when it changes.
            if (newCount != _numCraftsInProgress) {
                _numCraftsInProgress = newCount;
                RefreshState();
            }
        }

        private void HandleTrainActionStart(TrainAnimationAction action) {
            // The IDLE state is taken to mean the train has stopped at the platform.
            if (action == TrainAnimationAction.IDLE) {
                AnimationState = TrainAnimationState.IN_STATION;
                OnTrainArriveAtStation();
            }
        }

        private void HandleTrainActionComplete(TrainAnimationAction action) {

        }

        // Private
        private void RefreshState() {
            if (_numCraftsInProgress > 0) {
                // Cancels any pending dismissal, so a train that is still present stays when new
                // work starts.
                StopAllCoroutines();

                // A train that is already incoming or in the station is kept; a new one is created
                // only when the state is ABSENT.
                if (AnimationState != TrainAnimationState.IN_STATION &&
                    AnimationState != TrainAnimationState.INCOMING) {

                    if (CurrentTrain != null) {
                        DestroyCurrentTrain();
                    }

                    CreateCurrentTrain(true);

                    // Set at once, although the train itself arrives later through the loader
                    // callback.
                    AnimationState = TrainAnimationState.INCOMING;
                }
            } else {
                // When no train is present, nothing is scheduled; the state becomes ABSENT only
                // after the delay ends.
                if (AnimationState == TrainAnimationState.IN_STATION ||
                    AnimationState == TrainAnimationState.INCOMING) {

                    StartCoroutine(DismissTrainAfterDelay(AppConstants.Instance.GoodsTrainAnimateOutDelaySeconds, () => {
                        AnimationState = TrainAnimationState.ABSENT;
                    }));

                }
            }
        }

        private IEnumerator DismissTrainAfterDelay(float delaySeconds, Action callback = null) {
            // Waits in whole seconds, e.g. a delay of 2.5 loops at 2.5, 1.5 and 0.5, so it waits 3
            // seconds.
            while (delaySeconds > 0) {
                delaySeconds--;
                yield return new WaitForSeconds(1);
            }

            // Dismiss train(s)
            if (CurrentTrain != null) {
                CurrentTrain.AnimateOut();
                DestroyCurrentTrain();
            }

            if(callback != null) {
                callback();
            }
        }

        private void CreateCurrentTrain(bool animateInAutomatically = false, Action callback = null) {
            // The train is stored and subscribed only when the loader calls back, so CurrentTrain
            // stays null until then.
            TrainAnimationController.CreateTrain(_prefabLoader, (train) => {
                CurrentTrain = train;
                CurrentTrain.OnActionStart += HandleTrainActionStart;
                CurrentTrain.OnActionComplete += HandleTrainActionComplete;

                if(callback != null) {
                    callback();
                }
            }, animateInAutomatically);
        }
            
        private void DestroyCurrentTrain() {
            if (CurrentTrain != null) {
                // Starts the animate-out, whose end returns the train to the pool, then unhooks
                // the station's handlers and drops the reference.
                CurrentTrain.AnimateOut();

                CurrentTrain.OnActionStart -= HandleTrainActionStart;
                CurrentTrain.OnActionComplete -= HandleTrainActionComplete;

                CurrentTrain = null;
            }
        }
    }
}
