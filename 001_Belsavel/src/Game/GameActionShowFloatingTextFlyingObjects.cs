/*
 * Plays a floating-text flight for each reward, starting from one world position. With a
 * ViewPresentation type, the animation is pushed onto ViewPresentationManager and removed once the
 * last reward's flight completes; without one it runs at once. Each reward's displayed value is
 * lowered before its flight and raised again in that flight's completion callback. Flight start
 * delays grow by _delay per reward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Actions;
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;

namespace Belsavel.Game
{
    public class GameActionShowFloatingTextFlyingObjects : IGameAction 
    {
        /// <summary>
        /// Every flight config uses this prefab name, replacing whatever the config factory chose.
        /// </summary>
        private string kPrefabName = "FloatingTextHUDFlyingObject";
        private Vector3 _worldPosition;
        private List<Belsavel.Rewards.IReward> _rewards;
        private float _delay;
        
        private ViewPresentation? _type;
    
        public GameActionShowFloatingTextFlyingObjects(List<Belsavel.Rewards.IReward> rewards, Vector3 worldPosition, float delay, ViewPresentation? type = null)
        {
            _worldPosition = worldPosition;
            _rewards = rewards;
            _type = type;
            _delay = delay;
        }
        
        public void Execute()
        {
            if (_type.HasValue) 
            {
                ViewPresentationManager.Instance.Push(AnimateRewards, _type.Value);
            }
            else
            {
                AnimateRewards();
            }
        }
        
        public void Stop()
        {
        }

        public void Undo()
        {
        }

        private void AnimateRewards()
        {
            float delay = 0;
            for (var i = 0; i < _rewards.Count; i++) {
                // A per-iteration copy, so each callback captures its own index rather than the
                // shared loop counter.
                var index = i;
                var reward = _rewards[index];
                
                // Remove our reward progress so that it can be animated back.
                reward.RemoveFromDisplayValue();
                
                // Delays grow linearly. For example, with _delay 0.25 and three rewards, the
                // flights start after 0, 0.25 and 0.5.
                float defaultDelay = delay;
                IFlyingObjectConfig config = FlyingObjectConfigFactoryManager.GetFactory().MakeConfig(reward, _worldPosition);
                config.prefabName = kPrefabName;
                config.delay = defaultDelay;
                config.completionCallback = () => {
                    reward.AddToDisplayValue();
                    // Completion is tied to the callback of the last reward in the list, not to
                    // whichever flight ends last. An empty list starts no flight and never reaches
                    // OnAnimationComplete.
                    if (index + 1 == _rewards.Count)
                    {
                        OnAnimationComplete();
                    }
                };
                FlyingObjectViewController.Present(new FlyingObjectViewController(config));

                delay += _delay;
            }
        }
        
        private void OnAnimationComplete()
        {
            if (_type.HasValue)
            {
                // The same AnimateRewards method group that Execute pushed is passed, so the
                // queued entry is only removed when a type was given.
                ViewPresentationManager.Instance.Remove(AnimateRewards);
            }
        }
    }
}
