/*
 * Immutable record of a binary id and its new level, fixed at construction. Having no
 * parameterless constructor, it cannot satisfy a new() constraint.
 */
using System.Collections.Generic;
using TagObject = System.Collections.Generic.Dictionary<string, object>;
using TagList = System.Collections.Generic.List<object>;
using Belsavel.Core;


namespace Belsavel.Events
{
    class LevelUpBinaryEvent
    {
        public LevelUpBinaryEvent (int binaryId, int binaryLevel)
        {
            BinaryId = binaryId;
            BinaryLevel = binaryLevel;
        }

        public int BinaryId { get; private set; }
        public int BinaryLevel { get; private set; }
    }
}
