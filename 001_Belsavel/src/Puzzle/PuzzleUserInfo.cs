/*
 * Exposes the puzzle player's saved settings and progress, held in the Data.PuzzleUserInfo message
 * of a game context model. It covers the hint toggle, infinite energy timing, purchase time,
 * name-change count, tutorials, replay event flags and a bonus inventory. Setters write straight
 * through to the message, and only HintsEnabled also queues a change event. The inventory maps a
 * bonus type to a count, and the helper methods read and update it in place.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;

namespace Belsavel.Puzzle
{
    public class PuzzleUserInfo : GameContextModel<IPuzzleUserInfoMessage, PuzzleUserInfo>
    {
        #region Accessors

        /// <summary>
        /// Setting the value also queues a PuzzleHintsChangeEventMessage that carries the stored
        /// value.
        /// </summary>
        public bool HintsEnabled
        {
            get
            {
                return Data.PuzzleUserInfo.isHintsEnabled;
            }
            set
            {
                Data.PuzzleUserInfo.isHintsEnabled = value;

                var message = new PuzzleHintsChangeEventMessage();
                message.hintsEnabled = Data.PuzzleUserInfo.isHintsEnabled;
                message.QueueEvent();
            }
        }

        public int TimeForInfiniteEnergy
        {
            get
            {
                return Data.PuzzleUserInfo.timeForInfiniteEnergy;
            }
            set
            {
                Data.PuzzleUserInfo.timeForInfiniteEnergy = value;
            }
        }

        public int InfiniteEnergyLastCheckPoint
        {
            get
            {
                return Data.PuzzleUserInfo.infiniteEnergyLastCheckPoint;
            }
            set
            {
                Data.PuzzleUserInfo.infiniteEnergyLastCheckPoint = value;
            }
        }

        public int LastPurchaseTime
        {
            get
            {
                return Data.PuzzleUserInfo.lastPurchaseTime;
            }
            set
            {
                Data.PuzzleUserInfo.lastPurchaseTime = value;
            }
        }

        public int NumberOfTimesChangedName
        {
            get
            {
                return Data.PuzzleUserInfo.numberOfTimesChangedName;
            }
            set
            {
                Data.PuzzleUserInfo.numberOfTimesChangedName = value;
            }
        }

        /// <summary>
        /// May be null; HasCompletedTutorial and AddCompletedTutorial handle that case.
        /// </summary>
        public List<int> TutorialsCompleted
        {
            get
            {
                return Data.PuzzleUserInfo.tutorialsCompleted;
            }
        }

        public bool ReceivedReplayEventInitialBonus
        {
            get
            {
                return Data.PuzzleUserInfo.receivedReplayEventInitialBonus;
            }
            set
            {
                Data.PuzzleUserInfo.receivedReplayEventInitialBonus = value;
            }
        }

        public Dictionary<int, int> ReplayEventIntroDialogSeenTimes
        {
            get
            {
                return Data.PuzzleUserInfo.replayEventIntroDialogSeenTimes.data;
            }
        }

        public Dictionary<int, int> Inventory
        {
            get
            {
                return Data.PuzzleUserInfo.inventory.data;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Bonus types not in the dictionary count as zero.
        /// </summary>
        public int QuantityForItem(int bonusType)
        {
            return Inventory.GetValueOrDefault(bonusType);
        }

        /// <summary>
        /// Adds to the current count and writes the sum back through Update. Example: with 2 of
        /// type 5 stored, AddItem(5, 3) stores 5; an absent type starts from 0.
        /// </summary>
        public void AddItem(int bonusType, int quantity)
        {
            var itemQuantity = Inventory.GetValueOrDefault(bonusType);
            itemQuantity += quantity;
            Inventory.Update(bonusType, itemQuantity);
        }

        /// <summary>
        /// Decrements the count by one and removes the entry when it reaches zero. Example: 1
        /// becomes 0 and the key is deleted; 3 becomes 2.
        /// </summary>
        public void RemoveSingleItem(int bonusType)
        {
            var itemQuantity = Inventory.GetValueOrDefault(bonusType);
            itemQuantity--;

            if (itemQuantity == 0)
            {
                Inventory.Remove(bonusType);
            }
            else
            {
                Inventory.Update(bonusType, itemQuantity);
            }
        }

        /// <summary>
        /// A null list means no tutorials have been completed.
        /// </summary>
        public bool HasCompletedTutorial(int tutorialId)
        {
            return TutorialsCompleted != null && TutorialsCompleted.Contains(tutorialId);
        }

        /// <summary>
        /// Creates the list on first use. Duplicates are not checked, so the same id can be added
        /// twice.
        /// </summary>
        public void AddCompletedTutorial(int tutorialId)
        {
            if (Data.PuzzleUserInfo.tutorialsCompleted == null)
            {
                Data.PuzzleUserInfo.tutorialsCompleted = new List<int>();
            }
            Data.PuzzleUserInfo.tutorialsCompleted.Add(tutorialId);
        }

        #endregion
    }
}
