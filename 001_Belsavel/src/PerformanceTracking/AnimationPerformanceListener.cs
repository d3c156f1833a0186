/*
 * Pauses or hides an Animator when performance drops and restores it when performance recovers.
 * Awake picks a handler from the serialized mode: the pause handler disables the Animator, the
 * hide handler deactivates the Animator's GameObject, and NONE leaves no handler. Awake then
 * registers with the shared PerformanceFuzzyHandler for the DEGENERATE and MEDIUM tiers. The fuzzy
 * handler later calls UpdateOnTierChange, which optimizes on DEGENERATE and resumes on MEDIUM.
 * OnDestroy removes the registration.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.PerformanceTracking
{
    [RequireComponent(typeof(Animator))]
    public class AnimationPerformanceListener : MonoBehaviour, IPerformanceListener
    {
        /// <summary>
        /// Strategy chosen once in Awake; Optimize and Resume undo each other.
        /// </summary>
        private interface IAnimationOptimizationHandler
        {
            void Optimize();
            void Resume();
        }

        private class PauseHandler: IAnimationOptimizationHandler
        {
            private Animator _animator;

            public PauseHandler(Animator animator)
            {
                _animator = animator;
            }

            public void Optimize()
            {
                // Unity's overloaded null check also skips an Animator that has been destroyed.
                if (_animator != null)
                {
                    _animator.enabled = false;    
                }
            }

            public void Resume()
            {
                if (_animator != null)
                {
                    _animator.enabled = true;    
                }
            }
        }

        private class HideHandler : IAnimationOptimizationHandler
        {
            private Animator _animator;

            public HideHandler(Animator animator)
            {
                _animator = animator;
            }

            public void Optimize()
            {
                if (_animator != null)
                {
                    // If the Animator sits on this component's own GameObject, this hides this
                    // object too; callbacks still arrive because the fuzzy handler calls this
                    // listener directly.
                    _animator.gameObject.SetActive(false);
                }
            }

            public void Resume()
            {
                if (_animator != null)
                {
                    _animator.gameObject.SetActive(true);
                }
            }
        }
        
        public enum OptimizationMode
        {
            NONE,
            PAUSE,
            HIDE
        }
        
        
        [SerializeField]
        private OptimizationMode _optimizationMode;
        [SerializeField]
        private int _trackingPriority = 1;
        [SerializeField]
        private Animator _animator;

        /// <summary>
        /// The listener is registered only for these tiers, so it is notified only when the current
        /// tier becomes one of them.
        /// </summary>
        private static PerformanceTier[] _trackingTiers = new PerformanceTier[]
        {
            PerformanceTier.DEGENERATE,
            PerformanceTier.MEDIUM,
        };

        private IAnimationOptimizationHandler _optimizationHandler;
        private PerformanceFuzzyHandler _performanceHandler;
        
        void Awake()
        {
            if (_animator == null)
            {
                _animator = gameObject.GetRequiredComponent<Animator>();
            }

            switch (_optimizationMode)
            {
                case OptimizationMode.PAUSE:
                    _optimizationHandler = new PauseHandler(_animator);
                    break;
                case OptimizationMode.HIDE:
                    _optimizationHandler = new HideHandler(_animator);
                    break;
                // With NONE the handler stays null and UpdateOnTierChange does nothing, though the
                // listener is still registered.
                default:
                    break;
            }

            // Shared instance, created on the first call with the configured target frame rate.
            _performanceHandler = PerformanceHandlerFactory.GetInstance();
            _performanceHandler.AddListener(this);
        }

        void OnDestroy()
        {
            if (_performanceHandler != null)
            {
                // Drops this listener from the same tier lists it joined in Awake, since GetTiers
                // returns the same static array.
                _performanceHandler.RemoveListener(this);
            }
        }

        public void UpdateOnTierChange(PerformanceTier lastTier, PerformanceTier newTier)
        {
            if (_optimizationHandler != null)
            {
                // Any other tier leaves the Animator in its current state.
                if (newTier == PerformanceTier.DEGENERATE)
                {
                    _optimizationHandler.Optimize();
                }
                else if (newTier == PerformanceTier.MEDIUM)
                {
                    _optimizationHandler.Resume();
                }
            }
        }

        public int TrackingPriority()
        {
            return _trackingPriority;
        }
        
        public IEnumerable<PerformanceTier> GetTiers()
        {
            return _trackingTiers;
        }
        
    }
}
