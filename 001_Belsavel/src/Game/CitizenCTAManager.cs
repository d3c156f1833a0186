/*
 * Shows CTAs on random regular citizens from time to time and records taps on them. Citizens join
 * a tracked list through the static NPC initialize event and leave it on despawn. A coroutine
 * wakes at a configured interval and asks citizens to show a CTA while the on-screen, daily and
 * long-interval limits in AppConstants allow it. A CTA still showing when its citizen despawns is
 * counted and may move to the next citizen that initializes. A tap is checked against the stored
 * user-stat keys and counts, then updates them and adds a change event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.CellBoard.NPCs;
using Belsavel.UserStat;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Game.ChangeEvents;

namespace Belsavel.Game
{
    public class CitizenCTAManager : MonoBehaviour
    {
        /// <summary>
        /// Handle to the spawn loop; started in Setup and stopped in OnDestroy.
        /// </summary>
        CoroutineHelper _spawnCTACoroutine;

        /// <summary>
        /// Holds citizens from NPCInitialized until NPCDeSpawned.
        /// </summary>
        List<RegularCitizenBehaviour> _onScreenRegularCitizens;

        System.Random _randomCitizenPicker;

        /// <summary>
        /// Despawned citizens that were still showing a CTA; each newly initialized citizen uses up
        /// one while the count is above zero.
        /// </summary>
        int _offScreenCTACount;

        /// <summary>
        /// Static, so it affects every instance; when true CanShowCTA is always false, but taps are
        /// still handled.
        /// </summary>
        public static bool disableCitizenCTA = false;

        /// <summary>
        /// Counts tracked citizens whose CTA is currently showing, scanning the whole list each
        /// call.
        /// </summary>
        int OnScreenCTACount()
        {
            int result = 0;
            int citizenCount = _onScreenRegularCitizens.Count;
            for (int i = 0; i < citizenCount; i++)
            {
                if (_onScreenRegularCitizens[i].IsShowingCTA())
                {
                    // _onScreenRegularCitizens may contain citizens that are offScreen and are deactvated.
                    result++;
                }
            }

            return result;
        }

        // MonoBehaviour Events

        void Awake()
        {
            // Setup must run before the events are registered, because the handlers use the list
            // it creates.
            Setup();
            RegisterForEvents();
        }

        void OnDestroy()
        {
            UnregisterForEvents();

            if (_spawnCTACoroutine != null)
            {
                _spawnCTACoroutine.Stop();
                _spawnCTACoroutine = null;
            }
        }

        void Setup()
        {
            _onScreenRegularCitizens = new List<RegularCitizenBehaviour>();

            _randomCitizenPicker = new System.Random();

            // The first CTA attempt happens only after the first interval has elapsed.
            _spawnCTACoroutine = CoroutineHelper.StartCoroutine(SpawnCTAOverTime());

            _offScreenCTACount = 0;
        }

        void RegisterForEvents()
        {
            NPC.NPCInitialized += HandleNPCInitializedEvent;
            NPC.NPCDeSpawned += HandleNPCDespawnedEvent;
            RegularCitizenBehaviour.RegularCitizenTapped += HandleRegularCitizenTapped;
        }

        void UnregisterForEvents()
        {
            NPC.NPCInitialized -= HandleNPCInitializedEvent;
            NPC.NPCDeSpawned -= HandleNPCDespawnedEvent;
            RegularCitizenBehaviour.RegularCitizenTapped -= HandleRegularCitizenTapped;
        }

        void HandleNPCInitializedEvent(NPC sender)
        {
            RegularCitizenBehaviour regularCitizen = sender as RegularCitizenBehaviour;
            if (regularCitizen != null)
            {
                // Added before the carry-over check, so OnScreenCTACount inside CanShowCTA already
                // includes this citizen.
                _onScreenRegularCitizens.Add(regularCitizen);

                //Because our cta show call is asynchronous, it often doesn't resolve
                //until the citizen is off screen.  We keep track of theses offscreen CTA's
                //because we know they couldn't be tapped thus offsetting the OnScreenCTA count.
                if (_offScreenCTACount > 0)
                {

                    long timeStamp = TimeUtils.Now;
                    if (CanShowCTA(timeStamp))
                    {
                        regularCitizen.ShowCTAImmediately();
                    }
                    // The carried-over CTA is used up even when the limits block showing it.
                    _offScreenCTACount--;

                }
                

            }
        }

        void HandleNPCDespawnedEvent(NPC sender)
        {
            RegularCitizenBehaviour regularCitizen = sender as RegularCitizenBehaviour;
            if (regularCitizen != null)
            {
                _onScreenRegularCitizens.Remove(regularCitizen);

                // Checked before ClearCTAState resets the citizen's CTA state.
                if (regularCitizen.IsShowingCTA())
                {
                    _offScreenCTACount++;
                }
               

                regularCitizen.ClearCTAState();
            }
        }

        IEnumerator<YieldInstruction> SpawnCTAOverTime()
        {
            while (true)
            {
                // Clamped to at least 1 s; e.g. a configured 0.2 waits 1 s.
                var shortInterval = Mathf.Max(GameContextModel<AppConstantsMessage, AppConstants>.Instance.RegularCitizenSpeechBubbleShortInterval, 1f);
                yield return new WaitForSeconds(shortInterval);

                // Number of show attempts per tick; a count of zero or less makes none.
                int count = GameContextModel<AppConstantsMessage, AppConstants>.Instance.RegularCitizenSpeechBubbleSpawnCount;
                for (int i = 0; i < count; i++)
                {
                    long timeStamp = TimeUtils.Now;
                    if (CanShowCTA(timeStamp))
                    {
                        ShowCTA();
                    }
                }
            }
        }

        /// <summary>
        /// Any CTA showing on screen counts against the daily and long-interval limits too. E.g.
        /// daily max 10, stored daily count 8 and 2 showing gives 10 &gt;= 10, so the call returns
        /// false.
        /// </summary>
        bool CanShowCTA(long timeStamp)
        {
            if (disableCitizenCTA)
            {
                return false;
            }
            var onScreenCTACount = OnScreenCTACount();

            if (onScreenCTACount >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.RegularCitizenSpeechBubbleMaxOnScreen)
            {
                return false;
            }

            var totalDaily = RegularCitizenTimeDependentValues.CurrentDailyCount(timeStamp) + onScreenCTACount;
            if (totalDaily >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.RegularCitizenSpeechBubbleDailyMax)
            {
                return false;
            }

            var totalLongherval = RegularCitizenTimeDependentValues.CurrentTimeIntervalCount(timeStamp) + onScreenCTACount;
            if (totalLongherval >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.RegularCitizenSpeechBubbleLongIntervalMax)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Does nothing when every tracked citizen is already showing a CTA.
        /// </summary>
        void ShowCTA()
        {
            RegularCitizenBehaviour randomCitizen = GetRandomCitizenWithoutCTA();
            if (randomCitizen != null)
            {
                randomCitizen.ShowCTAWhenPossible();
            }
        }


        /// <summary>
        /// A tap the limits reject changes nothing and sends no change event.
        /// </summary>
        void HandleRegularCitizenTapped(RegularCitizenBehaviour regularCitizen)
        {
            long tappedTime = TimeUtils.Now;
            if (!CanApplyRegularCitizen(tappedTime))
            {
                return;
            }

            ApplyRegularCitizen(tappedTime);

            RegularCitizenChangeEventMessage changeEvent = new RegularCitizenChangeEventMessage(regularCitizen.NPCArtType, regularCitizen.CitizenType, regularCitizen.transform.position);
            changeEvent.ChangeEventMessage.time = tappedTime;
            ChangeEventController.Instance.AddChangeEvent(changeEvent);
        }

        /// <summary>
        /// Rejects the tap if the current interval or daily key is lower than the stored one, or if
        /// either count has reached its maximum.
        /// </summary>
        bool CanApplyRegularCitizen(long tappedTime)
        {
            if (RegularCitizenTimeDependentValues.CurrentTimeIntervalKey(tappedTime) < GameContextModel<SharedUserStatDictionaryMessage, AppUserStats>.Instance.RegularCitizenTimeIntervalKey)
            {
                return false;
            }

            if (RegularCitizenTimeDependentValues.CurrentTimeIntervalCount(tappedTime) >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.RegularCitizenSpeechBubbleLongIntervalMax)
            {
                return false;
            }

            if (RegularCitizenTimeDependentValues.CurrentDailyKey(tappedTime) < GameContextModel<SharedUserStatDictionaryMessage, AppUserStats>.Instance.RegularCitizenDailyKey)
            {
                return false;
            }

            if (RegularCitizenTimeDependentValues.CurrentDailyCount(tappedTime) >= GameContextModel<AppConstantsMessage, AppConstants>.Instance.RegularCitizenSpeechBubbleDailyMax)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes count + 1 for both counters, then stores the current daily and interval keys for
        /// this tap time.
        /// </summary>
        void ApplyRegularCitizen(long tappedTime)
        {
            long newDailyCount = RegularCitizenTimeDependentValues.CurrentDailyCount(tappedTime) + 1;
            GameContextModel<SharedUserStatDictionaryMessage, AppUserStats>.Instance.RegularCitizenDailyCount = newDailyCount;

            long newTimeIntervalCount = RegularCitizenTimeDependentValues.CurrentTimeIntervalCount(tappedTime) + 1;
            GameContextModel<SharedUserStatDictionaryMessage, AppUserStats>.Instance.RegularCitizenTimeIntervalCount = newTimeIntervalCount;

            long newDailyKey = RegularCitizenTimeDependentValues.CurrentDailyKey(tappedTime);
            GameContextModel<SharedUserStatDictionaryMessage, AppUserStats>.Instance.RegularCitizenDailyKey = newDailyKey;

            long newTimeIntervalKey = RegularCitizenTimeDependentValues.CurrentTimeIntervalKey(tappedTime);
            GameContextModel<SharedUserStatDictionaryMessage, AppUserStats>.Instance.RegularCitizenTimeIntervalKey = newTimeIntervalKey;
        }

        RegularCitizenBehaviour GetRandomCitizenWithoutCTA()
        {
            int onScreenCitizenCount = _onScreenRegularCitizens.Count;

            var citizensWithoutCTA = new List<RegularCitizenBehaviour>();

            for (int i = 0; i < onScreenCitizenCount; i++)
            {
                var currentCitizen = _onScreenRegularCitizens[i];
                if (!currentCitizen.IsShowingCTA())
                {
                    citizensWithoutCTA.Add(currentCitizen);
                }
            }

            if (citizensWithoutCTA.Count == 0)
            {
                return null;
            }

            // Next's upper bound is exclusive; e.g. 3 candidates give an index from 0 to 2.
            int randomIndex = _randomCitizenPicker.Next(0, citizensWithoutCTA.Count);
            return citizensWithoutCTA[randomIndex];
        }
    }
}
