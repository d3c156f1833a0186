/*
 * Shared constants for quest actions: the colon that separates command parts, a feature name and
 * an arrow duration.
 */
using Belsavel.Core;

namespace Belsavel.QuestActions
{
    public class QuestActionConstants
    {
        public const string kActionStringSeparator = ":";
        public const string kActionFeatureName = "Action";
        public const float kActionBouncingArrowDuration = 10f;
    }
}
