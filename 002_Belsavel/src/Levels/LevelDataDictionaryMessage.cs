/*
 * Maps int keys to untyped values and exposes itself through LevelDataDictionary, which returns
 * this same instance rather than a copy.
 */
using Belsavel.Core.Protobuf;

namespace Belsavel.Levels
{
    public partial class LevelDataDictionaryMessage : ProtobufDictionary<int, object>, Belsavel.Puzzle.ILevelDataDictionaryMessage
    {
        public LevelDataDictionaryMessage LevelDataDictionary
        {
            get { return this; }
        }
    }
}
