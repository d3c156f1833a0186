/*
 * Splits a city hall revenue payout into cash rewards spread over registered transforms that are
 * currently visible to the main camera. At each spot it plays a particle effect and then a flying
 * object. Callers register and unregister drop transforms. CollectRevenue takes the visible
 * subset, asks GetDropAmounts for a share per spot, and applies each share as a CashReward whose
 * displayed value is held back until its flying object completes. If no share list comes back and
 * the revenue is positive, the whole amount is applied directly with no effect.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
	public class CityHallRevenueCollectManager : Singleton<CityHallRevenueCollectManager>
	{
		[SerializeField]
		private PrefabLoader _prefabLoader;

		public PrefabLoader PrefabLoader
		{
			// Uses the serialized loader if one is set; otherwise it gets or adds a PrefabLoader
			// on this object on first access.
			get { return _prefabLoader ?? (_prefabLoader = gameObject.GetOrAddComponent<PrefabLoader>()); }
		}

		/// <summary>
		/// A set, so registering the same transform twice still gives it only one drop spot.
		/// </summary>
		private HashSet<Transform> _revenueDroppingTransforms = new HashSet<Transform>();
		
		public void AddRevenueDroppingTransform(Transform transform)
		{
			_revenueDroppingTransforms.Add(transform);
		}
		
		public void RemoveFromRevenueDroppingTransform(Transform transform)
		{
			_revenueDroppingTransforms.Remove(transform);
		}
		
		/// <summary>
		/// Reused buffer: each lookup clears and refills it, so the list returned to CollectRevenue
		/// is overwritten by the next call.
		/// </summary>
		List<Transform> _cachedTransformsOnScreen = new List<Transform>();

		public void CollectRevenue(int totalRevenue)
		{
			List<Transform> transformsOnScreen = GetRevenueDroppingTransformsOnScreen();
			List<int> dropAmounts = GetDropAmounts(totalRevenue, transformsOnScreen.Count);
			if (dropAmounts.Count == 0 && totalRevenue > 0)
			{
				CashReward reward = new CashReward(totalRevenue);
				reward.Apply();
			}
			
			for (int i = 0; i < dropAmounts.Count; i++)
			{
				if (dropAmounts[i] > 0)
				{
					CashReward reward = new CashReward(dropAmounts[i]);
					// The amount is taken off the display first; the flying object's completion
					// callback adds it back when the coins arrive.
					reward.RemoveFromDisplayValue();
					reward.Apply();
					ShowRevenueCollectParticle(transformsOnScreen[i], reward);
				}
			}

			var numCoins = totalRevenue;
			CoinFlowTrackUtils.LogCoinflow(true, "CityHall", null, null, string.Empty, 0, numCoins);
		}

		public List<int> GetDropAmounts(int totalRevenue, int positionCount)
		{
			// The cap applies only when it is positive; zero or less means no cap.
			if (GameContextModel<AppConstantsMessage, AppConstants>.Instance.NumRevenuePositionCap > 0)
			{
				positionCount = Math.Min(positionCount, GameContextModel<AppConstantsMessage, AppConstants>.Instance.NumRevenuePositionCap);
			}
			
			List<int> dropAmounts = new List<int>();
			// Zero spots gives an empty list, so CollectRevenue applies the whole revenue without a coin effect.
			if (positionCount <= 0)
			{
				return dropAmounts;
			}

			int targetRevenueCoin = GameContextModel<AppConstantsMessage, AppConstants>.Instance.TargetRevenueCoinsPerDoober;
			
			// target is what every spot would hold if each received exactly
			// TargetRevenueCoinsPerDoober.
			int target = targetRevenueCoin * positionCount;

			int totalDrop = 0;
			
			int dropAmount = 0;
			int numPositionsToDrop = 0;
			
			// With less revenue than the target, full target-sized drops go to as many spots as
			// the revenue covers. Example: target 10 per spot, 4 spots, total 25 gives 2 drops of
			// 10, and the remaining 5 go round robin from index 2, ending as [11,11,2,1].
			if (target > totalRevenue)
			{
				dropAmount = targetRevenueCoin;
				numPositionsToDrop = totalRevenue / dropAmount;
			}
			else
			{
				// Otherwise every spot gets an even share, rounded down. Example: total 103 over 4
				// spots gives 25 each, and the remaining 3 go to indexes 0–2, ending as
				// [26,26,26,25].
				dropAmount = (int)((float)totalRevenue / (float)positionCount);
				numPositionsToDrop = positionCount;
			}
			
			for (int i = 0; i < positionCount; i++)
			{
				int addAmount = i >= numPositionsToDrop ? 0 : dropAmount;
				dropAmounts.Add(addAmount);
			}

			// drop remaining amount in a round robin way on the existing spots
			totalDrop = dropAmount * numPositionsToDrop;
			int remainingDrop = totalRevenue - totalDrop;
			while (remainingDrop > 0)
			{
				// The modulo wraps the spot index, so a remainder larger than the number of spots
				// keeps cycling. The list sum always ends equal to totalRevenue.
				dropAmounts[numPositionsToDrop % positionCount]++;
				remainingDrop--;
				numPositionsToDrop++;
			}

			return dropAmounts;
		}

		List<Transform> GetRevenueDroppingTransformsOnScreen()
		{
			_cachedTransformsOnScreen.Clear();
			
			// Only transforms inside the camera named "Main" count; if that camera is not found,
			// the list stays empty.
			Camera mainCamera = CameraUtils.GetCameraByName("Main");
			if (mainCamera != null)
			{
				foreach (Transform transform in _revenueDroppingTransforms)
				{
					if (CameraUtils.IsOnScreen(mainCamera, transform.position))
					{
						_cachedTransformsOnScreen.Add(transform);
					}
				}
			}
			return _cachedTransformsOnScreen;
		}

		string RevenueCollectParticleName()
		{
			return "vfx_business_revenue_collection";
		}
		
		void ShowRevenueCollectParticle(Transform destination, IReward reward)
		{
			string prefab = RevenueCollectParticleName();
			
			PrefabLoader.InstantiateObject(prefab, (obj) =>
			                               {
				obj.transform.SetParent(destination.transform, false);
				
				ParticleSystem particleSystem = obj.GetComponentInChildren<ParticleSystem>();
				
				if (particleSystem != null)
				{
					// Waits for the particle system's duration before launching the flying object;
					// a prefab without a particle system launches it at once.
					DelayedAction action = new DelayedAction(() => {
						ShowFlyingObject(destination, reward);
					}, particleSystem.duration);
					
					StartCoroutine(action.ProcessAfterDelay());
				}
				else
				{
					ShowFlyingObject(destination, reward);
				}
			}, null);
		}
		void ShowFlyingObject(Transform startTransform, IReward reward)
		{
			IFlyingObjectConfig config = FlyingObjectConfigFactoryManager.GetFactory().MakeConfig(
				reward, 
				startTransform.position);
			
			config.completionCallback = () =>
			{
				reward.AddToDisplayValue();
			};
			
			
			FlyingObjectViewController.Present(new FlyingObjectViewController(config));
		}
		
	}
}
