/*
 * Carries a craft request's id, item id, quantity and fertilize flag read from the message. When
 * the message has no craft info, every property keeps its default of zero or false, and ToString
 * prints the four values in that order.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Tutorials
{
    public class TutorialActionCraftInfo : ITutorialActionInfo
    {
        public TutorialActionCraftInfo()
        {
        }

        public TutorialActionCraftInfo(TutorialActionMessage message)
        {
            LoadFromMessage(message);
        }

        public int CraftId { get; private set; }
        public int ItemId { get; private set; }
        public int Quantity { get; private set; }
        public bool Fertilize { get; private set; }

        public virtual void LoadFromMessage(TutorialActionMessage message)
        {
            if (message.craftInfo == null)
            {
                return;
            }
            
            CraftId = message.craftInfo.craftId;
            ItemId = message.craftInfo.itemId;
            Quantity = message.craftInfo.quantity;
            Fertilize = message.craftInfo.fertilize;
        }
        
        public override string ToString()
        {
            return string.Format("{0}, {1}, {2}, {3}", CraftId, ItemId, Quantity, Fertilize);
        }
    }
}
