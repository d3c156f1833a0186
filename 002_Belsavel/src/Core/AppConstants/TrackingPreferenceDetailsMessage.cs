/*
 * Carries a single required integer, priority, as tag 1 of a protobuf-net contract.
 * TrackingPreferenceMessage stores one of these per string key.
 */
namespace Belsavel
{
  namespace Core.AppConstants
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TrackingPreferenceDetailsMessage")]
    public partial class TrackingPreferenceDetailsMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _priority = default(int);
      /// <summary>
      /// IsRequired means the value is written even when it is zero.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int priority
      {
        get { return _priority; }
        set { _priority = value; }
      }

    }

  }
}
