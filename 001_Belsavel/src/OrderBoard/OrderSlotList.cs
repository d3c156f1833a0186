/*
 * Game-context model keeping order slot messages in an array that grows one slot at a time.
 */
using Belsavel.Core;
using System;

namespace Belsavel.OrderBoard
{
    public class OrderSlotList : GameContextModel<OrderSlotListMessage,OrderSlotList>
    {
        /// <summary>
        /// Never returns null: with no slots stored, it returns a new empty array, which is not
        /// saved.
        /// </summary>
        public SingleOrderSlotMessage[] Slots
        {
            get
            {
                if (Data.slots != null)
                {
                    return Data.slots;
                }
                return new SingleOrderSlotMessage[] {};
            }
        }

        /// <summary>
        /// Each call copies the existing slots into a new array one element longer and puts msg
        /// last; for example, 2 slots become 3 with msg at index 2.
        /// </summary>
        public void AddSlot(SingleOrderSlotMessage msg)
        {
            var origslots = Data.slots;
            var origCount = origslots == null ? 0 : origslots.Length;
            Data.slots = new SingleOrderSlotMessage[origCount + 1];
            if (origslots != null)
            {
                origslots.CopyTo(Data.slots, 0);
            }
            Data.slots[origCount] = msg;
        }
    }
}
