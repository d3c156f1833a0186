/*
 * Exposes per-index badge text and counts, a RefreshBadge event, and Setup and Cleanup calls.
 */
using System;
using UnityEngine;
using Belsavel.Game;
using Belsavel.UI;

namespace Belsavel.Game
{
    public interface IShopBadgingDelegate
    {   
        event Action RefreshBadge;

        string GetBadgeText(int index);

        int GetCount(int index);

        void Setup();

        void Cleanup();
    }
}
