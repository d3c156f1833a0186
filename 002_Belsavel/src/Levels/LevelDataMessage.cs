/*
 * Describes one level with two int lists, childIds and parentIds, and required scalars for region,
 * page, energy cost, a side-path flag and display text. It implements ILevelDataMessage and hands
 * itself back through LevelData. Every scalar is written even at its default, so a level with zero
 * cost still sends energyCost.
 */
namespace Belsavel
{
  namespace Levels
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelDataMessage")]
    public partial class LevelDataMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Puzzle.ILevelDataMessage
    {
      private int _levelId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"levelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int levelId
      {
        get { return _levelId; }
        set { _levelId = value; }
      }

      /// <summary>
      /// This field is repeated, not required. The list starts empty and an empty list writes
      /// nothing. When deserializing, protobuf-net adds the entries it reads to whatever list is
      /// present, so reading into a reused instance keeps the old ids.
      /// </summary>
      private global::System.Collections.Generic.List<int> _childIds = new global::System.Collections.Generic.List<int>();
      [global::ProtoBuf.ProtoMember(2, Name=@"childIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> childIds
      {
        get { return _childIds; }
        set { _childIds = value; }
      }

      /// <summary>
      /// Follows the same repeated-field rules as childIds. Nothing in this type checks that the
      /// two lists agree with each other.
      /// </summary>
      private global::System.Collections.Generic.List<int> _parentIds = new global::System.Collections.Generic.List<int>();
      [global::ProtoBuf.ProtoMember(3, Name=@"parentIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> parentIds
      {
        get { return _parentIds; }
        set { _parentIds = value; }
      }

      private int _energyCost = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"energyCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int energyCost
      {
        get { return _energyCost; }
        set { _energyCost = value; }
      }

      private int _regionId = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"regionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int regionId
      {
        get { return _regionId; }
        set { _regionId = value; }
      }

      private int _pageId = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"pageId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int pageId
      {
        get { return _pageId; }
        set { _pageId = value; }
      }

      private bool _sidePathLevel = default(bool);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"sidePathLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool sidePathLevel
      {
        get { return _sidePathLevel; }
        set { _sidePathLevel = value; }
      }

      /// <summary>
      /// Starts as an empty string rather than null, so the required field always has a value to
      /// write. A null assigned through the setter is left off the wire.
      /// </summary>
      private string _displayString = "";
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"displayString", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string displayString
      {
        get { return _displayString; }
        set { _displayString = value; }
      }

      /// <summary>
      /// Returns this instance itself, not a copy, so changes made through LevelData change this
      /// message.
      /// </summary>
      public global::Belsavel.Levels.LevelDataMessage LevelData
      {
        get { return this; }
      }

    }

  }
}
