/*
 * Describes one loot entry as a protobuf contract: a required key, a required level range split
 * over minLevel and maxLevel, and an optional list of loot pool keys, at tags 1 to 4.
 */
namespace Belsavel
{
  namespace Loot
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LootEntryMessage")]
    public partial class LootEntryMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _entryKey = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entryKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string entryKey
      {
        get { return _entryKey; }
        set { _entryKey = value; }
      }

      /// <summary>
      /// Nothing in this class checks that minLevel is at most maxLevel, or says whether the bounds
      /// are inclusive.
      /// </summary>
      private int _minLevel = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"minLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minLevel
      {
        get { return _minLevel; }
        set { _minLevel = value; }
      }

      private int _maxLevel = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"maxLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int maxLevel
      {
        get { return _maxLevel; }
        set { _maxLevel = value; }
      }

      /// <summary>
      /// A repeated field: null and an empty array both write nothing, so a reader gets null back
      /// when no keys were sent and must test for null before iterating.
      /// </summary>
      private string[] _lootPoolKeys = null;
      [global::ProtoBuf.ProtoMember(4, Name=@"lootPoolKeys", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string[] lootPoolKeys
      {
        get { return _lootPoolKeys; }
        set { _lootPoolKeys = value; }
      }

    }

  }
}
