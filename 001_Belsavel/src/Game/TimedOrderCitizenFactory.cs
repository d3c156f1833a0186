/*
 * Creates timed-order citizens near a reward position. Spawn picks a random point around that
 * position and a random art prefab for the timed-order art type, then instantiates the shared
 * wrapper prefab through the prefab loader. The load callback sets up the behaviour and hands it
 * to the spawn handler. Despawn and DestroySpawn both destroy the citizen, so nothing is pooled.
 */
using UnityEngine;
using System;

using Belsavel.CellBoard.NPCs;
using Belsavel.Core;
using System.Collections.Generic;

namespace Belsavel.Game 
{
    public class TimedOrderCitizenFactory : ISpawnFactory<TimedOrderCitizenBehaviour>
    {
        private PrefabLoader _prefabLoader;
        private ICitizenTextGenerator _citizenTextGenerator;
        private System.Random _random = new System.Random();

        public TimedOrderCitizenFactory(PrefabLoader prefabLoader, ICitizenTextGenerator citizenTextGenerator)
        {
            _prefabLoader = prefabLoader;
            _citizenTextGenerator = citizenTextGenerator;
        }

        public void Spawn(Vector3 position, ISpawnHandler<TimedOrderCitizenBehaviour> handler)
        {
            Vector3 spawnPosition = SpawnPositionFromRewardPosition(position);

            // The art prefab is drawn at random from the names configured for the timed-order art
            // type.
            string[] artPrefabNameArray = GameContextModel<AppConstantsMessage, AppConstants>.Instance.CitizenArtPrefabNameDict.GetValueOrDefault((int)CitizenArtType.TimedOrderCitizen);
            string artPrefabName = artPrefabNameArray.Random();
            string npcPrefabName = "TimedOrderCitizenWrapperPrefab";
            // The handler is reached only when the loader calls this delegate. spawnPosition and
            // artPrefabName are computed beforehand and captured by it.
            _prefabLoader.InstantiateObject(npcPrefabName, delegate(GameObject newObj) {
                newObj.transform.position = spawnPosition;
                TimedOrderCitizenBehaviour citizen = newObj.GetOrAddComponent<TimedOrderCitizenBehaviour>();
                citizen.SetUp(artPrefabName, CitizenArtType.TimedOrderCitizen, CitizenType.TimedOrderCitizen, _citizenTextGenerator);
                handler.OnSpawned(citizen);
            });
        }

        public void Despawn(TimedOrderCitizenBehaviour entity)
        {
            entity.Destroy();
        }

        public void DestroySpawn(TimedOrderCitizenBehaviour entity)
        {
            entity.Destroy();
        }

        Vector3 SpawnPositionFromRewardPosition(Vector3 rewardPosition)
        {
            // NextDouble gives a value in [0,1), which becomes [-1,1) and is then scaled by the
            // radius. For example, with radius 2 and a draw of 0.75, the offset is (1.5 - 1) * 2 =
            // 1. X and z are drawn separately, so the point falls in a square of side twice the
            // radius while y stays unchanged.
            float spawnX = (float)((_random.NextDouble() * 2.0) - 1.0) * GameContextModel<AppConstantsMessage, AppConstants>.Instance.TimedOrderSetCitizenSpawnRadius;
            spawnX += rewardPosition.x;

            float spawnZ = (float)((_random.NextDouble() * 2.0) - 1.0) * GameContextModel<AppConstantsMessage, AppConstants>.Instance.TimedOrderSetCitizenSpawnRadius;
            spawnZ += rewardPosition.z;

            return new Vector3(spawnX, rewardPosition.y, spawnZ);
        }
    }
}
