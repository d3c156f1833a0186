/*
 * Controls one pooled train instance. On enable it subscribes to every
 * TrainAnimationStateMachineBehaviour on its Animator and passes their start and complete
 * callbacks on through its own events. Finishing ANIMATE_OUT sends the train back to the object
 * pool, or destroys it when the pool refuses it. CreateTrain instantiates the prefab through a
 * PrefabLoader, resets it and can start the animate-in.
 */
using UnityEngine;
using System;
using Belsavel.Core;

namespace Belsavel.Game {

    [RequireComponent(typeof(Animator))]
    public class TrainAnimationController : MonoBehaviour {
        /// <summary>
        /// Prefab name used both to instantiate and to pool trains, so the two lookups match.
        /// </summary>
        private const string kTrainPrefabName = "Train";

        [SerializeField]
        private Animator _animator;
        /// <summary>
        /// Uses the serialized reference when one is assigned, otherwise fetches and caches the
        /// component.
        /// </summary>
        public Animator Animator { get { return _animator ?? (_animator = gameObject.GetRequiredComponent<Animator>()); }}

        // Events
        public event Action<TrainAnimationAction> OnActionStart = (action) => {};
        public event Action<TrainAnimationAction> OnActionComplete = (action) => {};

        // Unity
        private void OnEnable() {
            AddListeners();
        }

        private void OnDisable() {
            RemoveListeners();
        }

        // Private
        private void AddListeners() {
            // The behaviours live on the controller's states, so they are fetched from the
            // Animator each time it is enabled.
            var behaviors = Animator.GetBehaviours<TrainAnimationStateMachineBehaviour>();
            foreach (var behavior in behaviors) {
                behavior.OnActionStarted += HandleActionStart;
                behavior.OnActionComplete += HandleActionComplete;
            }
        }

        private void RemoveListeners() {
            // Guarded because the Animator may already be gone by the time the object is disabled
            // during teardown.
            if (Animator != null) {
                var behaviors = Animator.GetBehaviours<TrainAnimationStateMachineBehaviour>();
                foreach (var behavior in behaviors) {
                    behavior.OnActionStarted -= HandleActionStart;
                    behavior.OnActionComplete -= HandleActionComplete;
                }
            }
        }

        private void HandleActionStart(TrainAnimationAction startedAction) {
            OnActionStart(startedAction);
        }

        private void HandleActionComplete(TrainAnimationAction completedAction) {
            OnActionComplete(completedAction);
            // Only the end of the animate-out clip removes the train; other completed actions are
            // just passed on.
            if (completedAction == TrainAnimationAction.ANIMATE_OUT) {
                ReturnToPool();
            }
        }

        private void ReturnToPool() {
            var didAdd = ObjectPoolFactory.GetObjectPool().AddObject(gameObject, kTrainPrefabName, PrefabPooler.kObjectPoolLimit);
            if (!didAdd) {
                // AddObject returns false when the pool does not take the train, so it is
                // destroyed instead.
                Destroy(gameObject);
            }
        }

        // Public
        public void AnimateIn() {
            if (Animator != null) {
                Animator.SetBool("AnimateIn", true);
            }
        }

        public void AnimateOut() {
            if (Animator != null) {
                Animator.SetBool("AnimateOut", true);
            }
        }

        public void Reset() {
            if (Animator != null) {
                // A trigger, so the state machine resets once, while AnimateIn and AnimateOut set
                // bools that stay set.
                Animator.SetTrigger("Reset");
            }
        }

        // Static
        public static void CreateTrain(PrefabLoader prefabLoader, Action<TrainAnimationController> callback, bool animateInAutomatically = false) {
            // The train arrives in the loader's callback, not in this call, so callers receive it
            // through callback.
            prefabLoader.InstantiateObject(kTrainPrefabName, (loadedGO) => {
                var train = loadedGO.GetComponent<TrainAnimationController>();
                // Reset runs before any AnimateIn, so a pooled train starts from a clean state.
                train.Reset();
                if (animateInAutomatically) {
                    train.AnimateIn();
                }
                if (callback != null) {
                    callback(train);
                }
            });
        }
    }
}
