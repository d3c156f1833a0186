/*
 * Handles the "openWorldEventViewController" quest command by presenting a new world event view
 * immediately. This happens only while the world event manager reports itself active; otherwise
 * nothing is shown and false is returned.
 */
using System;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Game;
using Belsavel.Items;
using Belsavel.Game.WorldEvent;
using Belsavel.QuestActions;
using UnityEngine.UI;
using Belsavel.UI;

namespace Belsavel.Game {   
    [Serializable]
    public class AppOpenWorldEventViewController : IQuestAction
    {
        public bool Perform(string[] commandComponents)
        {
            if (AppWorldEventManagerFactory.GetAppWorldEventManager().IsActive)
            {
                WorldEventViewController.Present(new WorldEventViewController(), ViewPresentation.Immediate);
                return true;
            }
            return false;
        }

        public string GetCommand()
        {
            return "openWorldEventViewController";
        }

        public QuestActionPriority GetPriority()
        {
            return QuestActionPriority.GameSpecific;
        }
    }
}
