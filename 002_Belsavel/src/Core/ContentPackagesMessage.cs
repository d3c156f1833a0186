/*
 * Wraps a list of PackageMessage entries as the only field of a protobuf-net contract.
 */
namespace Belsavel
{
  namespace Core
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ContentPackagesMessage")]
    public partial class ContentPackagesMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Never null on a new instance; entries read from the wire are added to the list already
      /// held here, and an empty list writes no bytes at all.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.Core.PackageMessage> _packages = new global::System.Collections.Generic.List<global::Belsavel.Core.PackageMessage>();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"packages", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Core.PackageMessage> packages
      {
        get { return _packages; }
        set { _packages = value; }
      }

    }

  }
}
