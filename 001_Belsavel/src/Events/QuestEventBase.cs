/*
 * Lazily builds one shared T per type argument under a lock, and names events by T's full type
 * name.
 */
using System.Collections.Generic;
using TagObject = System.Collections.Generic.Dictionary<string, object>;
using TagList = System.Collections.Generic.List<object>;
using Belsavel.Core;

namespace Belsavel.Events
{
    public abstract class QuestEventBase <T> : IEvent where T : new()
    {
        private static T _sharedEvent;
		private static object _lock = new object();
		
        protected QuestEventBase()
        {
        }

        public static T GetSharedEvent()
        {
            // The outer check skips the lock once the instance exists; the inner check stops two
            // threads that both passed the outer one from each creating an instance.
            if( _sharedEvent == null ) 
            {
                lock( _lock ) 
                {
                    if( _sharedEvent == null ) 
                    {
						_sharedEvent = new T();
                    }
                }
            }
            return _sharedEvent;
        }

        public string GetEventIdentifier()
        {
        	return typeof(T).ToString();
        }
    }
}
