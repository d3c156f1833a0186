/*
 * Tracks live timed-order citizens and decides how each reward list is delivered. Spawn applies
 * the rewards directly when the static disable flag is set. Otherwise it asks the factory for a
 * citizen and passes a SpawnRewardsHandler that gives the citizen its rewards before the manager
 * records it. The constructor subscribes to static events: one removes destroyed citizens from the
 * set, and the other destroys all remaining citizens when LocalBoardMode is left. Unregister must
 * be called to drop those subscriptions.
 */
using UnityEngine;
using System.Collections.Generic;

using Belsavel.CellBoard.NPCs;
using Belsavel.Core;
using Belsavel.GameModes;
using Belsavel.Rewards;

namespace Belsavel.Game
{
    public class TimedOrderCitizenManager : ISpawnHandler<TimedOrderCitizenBehaviour>
    {
        /// <summary>
        /// When true, Spawn applies rewards at once and no citizen appears.
        /// </summary>
        public static bool disableCitizens = false;
        
        /// <summary>
        /// Wraps the manager for a single spawn so that the reward list travels with the request
        /// and is attached before the parent sees the citizen.
        /// </summary>
        public class SpawnRewardsHandler: ISpawnHandler<TimedOrderCitizenBehaviour>
        {
            private ISpawnHandler<TimedOrderCitizenBehaviour> _parent;
            private List<IRewardDescriptor> _rewards;
            public SpawnRewardsHandler(ISpawnHandler<TimedOrderCitizenBehaviour> parent, List<IRewardDescriptor> rewards)
            {
                _parent = parent;
                _rewards = rewards;
            }
            public void OnSpawned(TimedOrderCitizenBehaviour citizen)
            {
                // SetRewards runs before the parent records the citizen, so a citizen in the set
                // already has its rewards.
                citizen.SetRewards(_rewards);
                _parent.OnSpawned(citizen);
            }
            public bool ShouldReset(TimedOrderCitizenBehaviour citizen)
            {
                return true;
            }
        }

        private ISpawnFactory<TimedOrderCitizenBehaviour> _factory;
        private HashSet<TimedOrderCitizenBehaviour> _spawned;

        public TimedOrderCitizenManager(ISpawnFactory<TimedOrderCitizenBehaviour> factory)
        {
            _factory = factory;
            _spawned = new HashSet<TimedOrderCitizenBehaviour>();

            // Static events hold a reference to this manager until Unregister is called.
            NPC.GameObjectDestroyedEvent += HandleCitizenDestroyed;
            GameMode.DidLeaveGameModeEvent += HandleDidLeaveLocalBoardMode;
        }

        public HashSet<TimedOrderCitizenBehaviour> SpawnedCitizens
        {
            get {
                return _spawned;
            }
        }

        public void Unregister()
        {
            NPC.GameObjectDestroyedEvent -= HandleCitizenDestroyed;
            GameMode.DidLeaveGameModeEvent -= HandleDidLeaveLocalBoardMode;
        }

        public void HandleCitizenDestroyed(NPC citizen)
        {
            // Destroy events from every NPC arrive here, so anything that is not a timed-order
            // citizen is ignored.
            TimedOrderCitizenBehaviour timedCitizen = citizen as TimedOrderCitizenBehaviour;
            if (timedCitizen != null) {
                _spawned.Remove(timedCitizen);
            }  
        }

        public void HandleDidLeaveLocalBoardMode(System.Type modeType)
        {
            if (modeType == typeof(LocalBoardMode)) {
                // The loop runs over a copy because DestroyNPC can raise the destroyed event,
                // which removes entries from _spawned during the loop.
                HashSet<TimedOrderCitizenBehaviour> copy = new HashSet<TimedOrderCitizenBehaviour>(_spawned);
                foreach (TimedOrderCitizenBehaviour citizen in copy) {
                    citizen.DestroyNPC();
                }
            }
        }

        public void Spawn(List<IRewardDescriptor> rewards, Vector3 rewardPosition)
        {
            // An empty reward list spawns nothing.
            if (rewards.Count == 0) {
                return;
            }

            if (disableCitizens) {
                foreach (IRewardDescriptor rewardDescriptor in rewards) {
                    ApplyRewardDescriptor(rewardDescriptor);
                }
            } else {
                _factory.Spawn(rewardPosition, new SpawnRewardsHandler(this, rewards));
            }
        }

        void ApplyRewardDescriptor(IRewardDescriptor rewardDescriptor)
        {
            // Only Apply is called here; no display value is adjusted.
            List<IReward> rewards = RewardFactoryManager.GetFactory().MakeRewardsWithDescriptor(rewardDescriptor);
            for (int i = 0; i < rewards.Count; ++i) {
                rewards[i].Apply();
            }
        }
        
        // ISpawnHandler
        
        public void OnSpawned(TimedOrderCitizenBehaviour citizen)
        {
            // Being a set, adding the same citizen twice keeps a single entry.
            _spawned.Add(citizen);
        }

        public bool ShouldReset(TimedOrderCitizenBehaviour citizen)
        {
            return true;
        }
    }
}
