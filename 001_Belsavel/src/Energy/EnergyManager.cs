/*
 * Tracks the player's refilling energy and a timed infinite-energy mode. Energy lives in user info
 * with a last-checkpoint time. Each Energy call first settles infinite energy, then moves the
 * checkpoint on by whole recovery periods, so reads should go through Energy rather than the raw
 * field. Infinite energy is a start checkpoint plus a duration in PuzzleUserInfo, mirrored by a
 * local flag that UpdateInfiniteEnergy resyncs, and each change is queued as a change event.
 * Period and increment come from dataSource and are zero when it is unset.
 */
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Puzzle;
using UnityEngine;

namespace Belsavel.Energy
{
	public class EnergyManager : GameContextModel<IUserInfoMessage, EnergyManager>, IEnergyManager
	{
		public IEnergyDataSource dataSource;
		private bool isInfiniteEnergyActive;
		
		public int MaxEnergy()
		{
			int maxEnergy = Data.UserInfo.maxEnergy;
			return maxEnergy;
		}

		public bool IsInfiniteEnergyActive()
		{
			UpdateInfiniteEnergy();
			return isInfiniteEnergyActive;
		}

		public int TimeUntilNextEnergy()
		{
			// Energy() also advances the checkpoint first. With a 100 second period, checkpoint
			// 1000 and now 1250, 250 % 100 is 50, so 50 seconds remain until the next tick.
			if(Energy() == MaxEnergy())
			{
				return 0;
			}

			var serverTime = (int)TimeUtils.Now;
			int energyRecoveryTime = EnergyRecoveryTime();
			// Zero means no data source; returning here keeps the modulo from dividing by zero.
			if (energyRecoveryTime == 0)
			{
				return 0;
			}
			int result = energyRecoveryTime - ((serverTime - Data.UserInfo.energyLastCheckpoint) % energyRecoveryTime);

			return result;
		}

		public int TimeUntilInfiniteEnergyStop()
		{
			var serverTime = (int)TimeUtils.Now;
			int timeInUnixTimestampToEndInfiniteEnergy = PuzzleUserInfo.Instance.TimeForInfiniteEnergy;
			int lastCheckPoint = PuzzleUserInfo.Instance.InfiniteEnergyLastCheckPoint;
			// The duration counts from the checkpoint, so the remaining time is the duration minus
			// the time since it; this turns negative after expiry.
			int result = timeInUnixTimestampToEndInfiniteEnergy - (serverTime - lastCheckPoint);

			return result;
		}

		public int TimeUntilFullEnergy()
		{
			int energyNeeded = Mathf.Max(MaxEnergy(), 1) - Data.UserInfo.energy;
			if(energyNeeded <= 0)
			{
				return 0;
			}
			
			int energyIncrement = EnergyIncrement();
			if (energyIncrement >= energyNeeded)
			{
				return TimeUntilNextEnergy();
			}

			// With max 10, energy 4 and increment 2, 6 are needed: the next tick gives 2 and the
			// other 4 take ceil(4/2) = 2 further periods, so the result is the wait to the next
			// tick plus two periods.
			return TimeUntilNextEnergy() + Mathf.CeilToInt((float)(energyNeeded - energyIncrement) / energyIncrement) * EnergyRecoveryTime();
		}

		public int Energy()
		{
			UpdateInfiniteEnergy();
			UpdateEnergyCheckpoint();

			return Data.UserInfo.energy;
		}

		public int AddToEnergy(int change, bool allowOverMax)
		{
			int energy = Energy();
			int max = MaxEnergy();
			
			// A zero max means no cap. Below the cap, gains stop at it; at or above it only losses
			// apply, so only allowOverMax pushes a full bar higher. The stored value is floored at
			// zero, the returned one is not.
			if(allowOverMax || max == 0)
			{
				energy += change;
			}
			else if(energy < max)
			{
				energy = Mathf.Min(max, energy + change);
			}
			else if(change < 0)
			{
				energy += change;
			}

			Data.UserInfo.energy = Mathf.Max(energy, 0);
			return energy;
		}

		public void ResetFullEnergy()
		{
			AddToEnergy(MaxEnergy(), false);
		}

		public void StartInfiniteEnergy(int timeForInfiniteEnergy)
		{
			// The flag is refreshed first, so an expired timer not yet noticed is restarted
			// rather than extended, and a stored running timer is extended.
			if (IsInfiniteEnergyActive())
			{
				//there is already a timer running, add more time to it.
				AddInfiniteEnergyTime(timeForInfiniteEnergy);
			}
			else
			{
				//start a new infinite energy countdown
				int infiniteEnergyLastCheckPoint = (int)TimeUtils.Now;
				isInfiniteEnergyActive = true;
				PuzzleUserInfo.Instance.TimeForInfiniteEnergy = timeForInfiniteEnergy;
				PuzzleUserInfo.Instance.InfiniteEnergyLastCheckPoint = infiniteEnergyLastCheckPoint;
				SendInfiniteEnergyChangeEventMessage(timeForInfiniteEnergy, infiniteEnergyLastCheckPoint);	
			}
		}

		public void AddInfiniteEnergyTime(int timeForInfiniteEnergy)
		{
			//there is already a timer running, add more time to it.
			PuzzleUserInfo.Instance.TimeForInfiniteEnergy += timeForInfiniteEnergy;
			SendInfiniteEnergyChangeEventMessage(PuzzleUserInfo.Instance.TimeForInfiniteEnergy, PuzzleUserInfo.Instance.InfiniteEnergyLastCheckPoint);
		}
		
		public void SendInfiniteEnergyChangeEventMessage(int timeForInfiniteEnergy, int infiniteEnergyLastCheckPoint)
		{
			InfiniteEnergyChangeEventMessage infiniteEnergyChangeEventMessage = new InfiniteEnergyChangeEventMessage();
			infiniteEnergyChangeEventMessage.infiniteEnergyLastCheckPoint = infiniteEnergyLastCheckPoint;	
			infiniteEnergyChangeEventMessage.timeForInfiniteEnergy = timeForInfiniteEnergy;
			infiniteEnergyChangeEventMessage.QueueEvent();
		}

		public void RecoverInfiniteEnergy()
		{
			isInfiniteEnergyActive = true;
		}

		public void StopInfiniteEnergy()
		{
			PuzzleUserInfo.Instance.TimeForInfiniteEnergy = 0;
			PuzzleUserInfo.Instance.InfiniteEnergyLastCheckPoint = 0;
			isInfiniteEnergyActive = false;
			ResetFullEnergy();
			
			SendInfiniteEnergyChangeEventMessage(0, 0);
		}

		private void UpdateInfiniteEnergy()
		{
			//total time when infinite energy should stop (unix timestamp)
			int totalInfiniteEnergyTime = PuzzleUserInfo.Instance.TimeForInfiniteEnergy + PuzzleUserInfo.Instance.InfiniteEnergyLastCheckPoint;
			if (isInfiniteEnergyActive)
			{
				//currently running infinite energy
				//check if infinite energy should be over
				if(totalInfiniteEnergyTime <= (int)TimeUtils.Now)
				{
					StopInfiniteEnergy();
				}
			}
			else
			{
				//infinite energy not active
				if(totalInfiniteEnergyTime > (int)TimeUtils.Now)
				{
					//recover infinite energy process after going out of the game, corrupting data or whatever.		
					RecoverInfiniteEnergy();
				}
				else if(PuzzleUserInfo.Instance.TimeForInfiniteEnergy > 0)
				{
					// Clears a leftover expired timer, which also refills energy and queues the
					// cleared state; once the duration is zeroed this branch is not taken again.
					StopInfiniteEnergy();
				}
			}
		}

		private void UpdateEnergyCheckpoint()
		{
			var serverTime = (int)TimeUtils.Now;
			int energyIncrement = EnergyIncrement();
			int energyRecoveryTime = EnergyRecoveryTime();
			int max = MaxEnergy();
			int currentEnergy = Data.UserInfo.energy;

			var checkpoint = new Belsavel.Core.TimeUtils.Checkpoint () {
				checkpointTime = Data.UserInfo.energyLastCheckpoint,
				value = currentEnergy
			};

			Belsavel.Core.TimeUtils.Checkpoint newCheckpoint 
				= TimeUtils.CalculateNewCheckpoint(checkpoint, energyRecoveryTime, energyIncrement, max, serverTime);

			// A zero max means no cap, so the value is clamped only when a max exists.
			newCheckpoint.value = max == 0 ? newCheckpoint.value : Mathf.Min(newCheckpoint.value, max);
			Data.UserInfo.energyLastCheckpoint = newCheckpoint.checkpointTime;

			// A value at or over the cap, such as one added with allowOverMax, is left unchanged
			// while the checkpoint time still moves on.
			if(currentEnergy < max || max == 0)
			{
				Data.UserInfo.energy = newCheckpoint.value;
			}
		}

		private int EnergyRecoveryTime()
		{
			if(this.dataSource == null)
			{
				return 0;
			}
			
			return dataSource.EnergyRecoveryTime();
		}

		private int EnergyIncrement()
		{
			if(this.dataSource == null)
			{
				return 0;
			}

			return dataSource.EnergyIncrement();
		}
	}
}
