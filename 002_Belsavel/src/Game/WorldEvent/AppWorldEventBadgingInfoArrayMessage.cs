/*
 * Wraps an array of badging info entries so that it can serve as a value in
 * AppWorldEventBadgingMapMessage.
 */
namespace Belsavel
{
  namespace Game.WorldEvent
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppWorldEventBadgingInfoArrayMessage")]
    public partial class AppWorldEventBadgingInfoArrayMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Null by default rather than empty, so readers must check for null before indexing or
      /// reading Length.
      /// </summary>
      private global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage[] _data = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage[] data
      {
        get { return _data; }
        set { _data = value; }
      }

    }

  }
}
