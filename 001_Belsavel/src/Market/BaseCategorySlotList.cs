/*
 * Gives typed access to the category slot messages in a game-context dictionary message, casting
 * each stored value to T. CategorySlotList is the concrete form that uses ICategorySlotMessage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;

namespace Belsavel.Market
{
	public abstract class BaseCategorySlotList<T, S> : GameContextModel<CategorySlotDictionaryMessage, S>
    where T : ICategorySlotMessage
	where S : MonoBehaviour
    {
        public T this[int categorySlotId]
        {
            get
            {
                // If the stored value is not a T, the cast throws InvalidCastException.
                return (T)Data.data[categorySlotId];
            }
        }
        public bool ContainsKey(int categorySlotId)
        {
            return Data.data.ContainsKey(categorySlotId);
        }

        /// <summary>
        /// Treats the index as a dictionary key and returns default(T), which is null for reference
        /// types, when the key is absent.
        /// </summary>
        public T LoadByIndex(int categoryIndex)
        {
            if (!Data.data.ContainsKey(categoryIndex))
                return default(T);
            return this[categoryIndex];
        }

        /// <summary>
        /// Appends to the given list without clearing it first.
        /// </summary>
        public void CopyCategorySlotsToList(List<T> list)
        {
            var it = Data.data.GetEnumerator();
            while (it.MoveNext())
            {
                var pair = it.Current;
                list.Add((T)pair.Value);
            }
        }

        public ICollection CategorySlots
        {
            get { return Data.data.Values; }
        }
    }
    
    public class CategorySlotList : BaseCategorySlotList<ICategorySlotMessage, CategorySlotList> {}
}
