/*
 * Tracks live transient citizens and routes each reward list either straight to the rewards or
 * onto a newly spawned citizen. When the static disable flag is set, Spawn applies the rewards
 * itself. Otherwise the factory spawns a citizen, and a SpawnRewardsHandler attaches the rewards
 * before the manager adds the citizen to its set. The constructor subscribes to static events that
 * remove destroyed citizens from the set and destroy all remaining ones when LocalBoardMode is
 * left. Unregister must be called to drop those subscriptions.
 */
using UnityEngine;
using System.Collections.Generic;

using Belsavel.CellBoard.NPCs;
using Belsavel.Core;
using Belsavel.GameModes;
using Belsavel.Rewards;

namespace Belsavel.Game
{
    public class TransientCitizenManager : ISpawnHandler<TransientCitizenBehaviour>
    {
        /// <summary>
        /// When true, Spawn applies rewards at once and no transient citizen appears.
        /// </summary>
        public static bool disableTransientCitizens = false;
        
        /// <summary>
        /// Carries the reward list of one spawn request and forwards the citizen to the manager
        /// after the rewards are attached.
        /// </summary>
        public class SpawnRewardsHandler: ISpawnHandler<TransientCitizenBehaviour>
        {
            private ISpawnHandler<TransientCitizenBehaviour> _parent;
            private List<IRewardDescriptor> _rewards;
            public SpawnRewardsHandler(ISpawnHandler<TransientCitizenBehaviour> parent, List<IRewardDescriptor> rewards)
            {
                _parent = parent;
                _rewards = rewards;
            }
            public void OnSpawned(TransientCitizenBehaviour citizen)
            {
                // SetRewards may destroy the citizen when it carries world-event loot and the
                // world event is hidden; the parent still records it afterward.
                citizen.SetRewards(_rewards);
                _parent.OnSpawned(citizen);
            }
            public bool ShouldReset(TransientCitizenBehaviour citizen)
            {
                return true;
            }
        }

        private ISpawnFactory<TransientCitizenBehaviour> _factory;
        private HashSet<TransientCitizenBehaviour> _spawned;

        public TransientCitizenManager(ISpawnFactory<TransientCitizenBehaviour> factory)
        {
            _factory = factory;
            _spawned = new HashSet<TransientCitizenBehaviour>();
            
            // Static events keep this manager alive and receiving calls until Unregister runs.
            NPC.GameObjectDestroyedEvent += HandleCitizenDestroyed;
            GameMode.DidLeaveGameModeEvent += HandleDidLeaveLocalBoardMode;
        }

        public HashSet<TransientCitizenBehaviour> SpawnedCitizens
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
            // All NPC destroy events arrive here; only transient citizens are removed from the
            // set.
            TransientCitizenBehaviour transientCitizen = citizen as TransientCitizenBehaviour;
            if (transientCitizen != null) {
                _spawned.Remove(transientCitizen);
            }  
        }

        public void HandleDidLeaveLocalBoardMode(System.Type modeType)
        {
            if (modeType == typeof(LocalBoardMode)) {
                // The loop iterates over a copy because each DestroyNPC can remove entries from
                // _spawned through the destroyed event.
                HashSet<TransientCitizenBehaviour> copy = new HashSet<TransientCitizenBehaviour>(_spawned);
                foreach (TransientCitizenBehaviour citizen in copy) {
                    citizen.DestroyNPC();
                }
            }
        }

        public void Spawn(List<IRewardDescriptor> rewards, Vector3 rewardPosition)
        {
            // An empty reward list spawns nothing and applies nothing.
            if (rewards.Count == 0) {
                return;
            }

            if (disableTransientCitizens) {
                foreach (IRewardDescriptor rewardDescriptor in rewards) {
                    ApplyRewardDescriptor(rewardDescriptor);
                }
            } else {
                _factory.Spawn(rewardPosition, new SpawnRewardsHandler(this, rewards));
            }
        }

        void ApplyRewardDescriptor(IRewardDescriptor rewardDescriptor)
        {
            // Rewards are applied without any display-value change, unlike the citizen path.
            List<IReward> rewards = RewardFactoryManager.GetFactory().MakeRewardsWithDescriptor(rewardDescriptor);
            for (int i = 0; i < rewards.Count; ++i) {
                rewards[i].Apply();
            }
        }
        
        // ISpawnHandler
        
        public void OnSpawned(TransientCitizenBehaviour citizen)
        {
            // Adding the same citizen twice leaves a single entry in the set.
            _spawned.Add(citizen);
        }

        public bool ShouldReset(TransientCitizenBehaviour citizen)
        {
            return true;
        }

    }
}
