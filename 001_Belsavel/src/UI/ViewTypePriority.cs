/*
 * Maps view types to integer priorities, built once in the static constructor. It merges every
 * static Dictionary<Type,int> field into the shared table, where a later entry overwrites an
 * earlier one. GetPriority resolves a type by checking the exact type, then its interfaces, then
 * each base class in turn.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Belsavel.Game;

namespace Belsavel.UI {

    public static class ViewTypePriority
    {
        private static Dictionary<Type, int> _appPriorities;
        private static Dictionary<Type, int> _sharedPriorities;

        static ViewTypePriority()
        {
            _sharedPriorities = new Dictionary<Type, int>
            {
                { typeof(Belsavel.DisplayNotice.INoticeViewController), 0 },
            };

            _appPriorities = new Dictionary<Type, int>
            {
                { typeof(MasteredBusinessRewardViewController), 1 },
                { typeof(PermitEarnedViewController), 2 },
                { typeof(TutorialViewAction), 3 },
                { typeof(FullScreenPromotionAdsViewController), 4 },

                { typeof(QuestCompleteViewController), 5 },
                { typeof(QuestIntroViewController), 6 },
                { typeof(QuestConversationViewController), 7 },
            };

            // Reflection picks up any further static field of this dictionary type automatically,
            // so a new table added here is merged without extra wiring.
            foreach ( var appField in typeof(ViewTypePriority).GetFields(BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Static) ) {
                if (appField.FieldType != typeof(Dictionary<Type, int>))
                    continue;

                var appDict = (Dictionary<Type, int>)appField.GetValue(null);
                if(appDict == _sharedPriorities)
                    continue;

                // merge priorities
                foreach( var entry in appDict ) {
                    _sharedPriorities[entry.Key] = entry.Value;
                }
            }
        }

        public static int GetPriority(Type type)
        {
            // A type not found is checked against its interfaces before moving to its base.
            // Example: a subclass of MasteredBusinessRewardViewController that implements
            // INoticeViewController returns 0, not 1. If nothing matches, the result is
            // int.MaxValue.
            while (type != null) {
                if(_sharedPriorities.ContainsKey(type)) {
                    return _sharedPriorities[type];
                }

                // check interfaces
                var interfaces = type.GetInterfaces();
                foreach (var interfaceType in interfaces) {
                    if(_sharedPriorities.ContainsKey(interfaceType)) {
                        return _sharedPriorities[interfaceType];
                    }
                }

                type = type.BaseType;
            }

            return int.MaxValue;
        }
    }
}
