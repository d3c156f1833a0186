/*
 * Base for game-context models whose data is a dictionary of entity messages keyed by id. It
 * offers typed lookup by id on top of that dictionary.
 */
using System.Collections;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Items
{
    public abstract class BaseEntityList<T, S> : GameContextModel<EntityDictionaryMessage, S> where T : IEntityMessage where S : MonoBehaviour
    {
        public ICollection Entities
        {
            get
            {
                return Data.data.Values;
            }
        }
                
        public T this[int entityId]
        {
            get
            {
                // The key is not checked here. Use ContainsKey or LoadById when the id may be
                // absent.
                return (T) Data.data[entityId];
            }
        }
        
        public bool ContainsKey(int entityId)
        {
            return Data.data.ContainsKey(entityId);
        }

        public T LoadById(int entityId)
        {
            // A missing id gives default(T), which is null when T is a reference type.
            if (!Data.data.ContainsKey(entityId)) return default(T);
            return this[entityId];
        }
    }
}
