namespace Belsavel
{
  namespace Core.AppConstants
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TrackingPreferenceMessage")]
    public partial class TrackingPreferenceMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<string, global::Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage>
    {
    }

  }
}
