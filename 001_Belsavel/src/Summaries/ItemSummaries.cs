/*
 * Base class for item summary models. Awake subscribes to
 * GameContextController.OnGameContextUpdated and OnDestroy unsubscribes. When an update's keys
 * include "ItemSummaries", RefreshSummaries runs; it does nothing here and is meant for subclasses
 * to override.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Items;
using UnityEngine;

namespace Belsavel.Summaries
{
    public abstract class ItemSummaries<S> : GameContextModel<ItemSummariesMessage, S> where S : MonoBehaviour
    {
        private const string ITEM_SUMMARIES_GAME_CONTEXT_MODEL_KEY = "ItemSummaries";

        protected ItemSummaries()
        {
        }

        private void Awake()
        {
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
        }

        protected override void OnDestroy()
        {
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
        }

        protected void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            if (updatedKeys.ContainsKey(ITEM_SUMMARIES_GAME_CONTEXT_MODEL_KEY) == true)
            {
                RefreshSummaries();
            }
        }

        protected virtual void RefreshSummaries()
        {
        }
    }
}
