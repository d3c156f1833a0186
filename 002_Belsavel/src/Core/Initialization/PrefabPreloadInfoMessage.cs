/*
 * Describes how a set of prefabs is preloaded: an array of entries, each naming a prefab and a
 * count, plus two required millisecond timings that default to 0. The entries array starts null
 * and stays null when field 1 is absent, so callers iterating it must check for null first.
 */
namespace Belsavel
{
  namespace Core.Initialization
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PrefabPreloadInfoMessage")]
    public partial class PrefabPreloadInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private global::Belsavel.Core.Initialization.PreloadedPrefabEntryMessage[] _preloadedPrefabEntries = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"preloadedPrefabEntries", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.Initialization.PreloadedPrefabEntryMessage[] preloadedPrefabEntries
      {
        get { return _preloadedPrefabEntries; }
        set { _preloadedPrefabEntries = value; }
      }

      /// <summary>
      /// In binary data this value is identified by tag 2, not by the property name, so the number
      /// must stay fixed if members are renamed.
      /// </summary>
      private int _amortizeOverMiliseconds = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"amortizeOverMiliseconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int amortizeOverMiliseconds
      {
        get { return _amortizeOverMiliseconds; }
        set { _amortizeOverMiliseconds = value; }
      }

      private int _delayMiliseconds = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"delayMiliseconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int delayMiliseconds
      {
        get { return _delayMiliseconds; }
        set { _delayMiliseconds = value; }
      }

    }

  }
}
