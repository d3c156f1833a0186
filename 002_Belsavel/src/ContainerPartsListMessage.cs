/*
 * Holds a list of item-quantity entries as a protobuf-net contract whose only member, field 1, is
 * a repeated nested message.
 */
namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ContainerPartsListMessage")]
    public partial class ContainerPartsListMessage
    {
      /// <summary>
      /// Readonly and created up front, so the getter never returns null and entries have to be
      /// added to this same list instance, since there is no setter to replace it.
      /// </summary>
      private readonly global::System.Collections.Generic.List<Belsavel.Items.ItemQuantityMessage> _itemsList = new global::System.Collections.Generic.List<Belsavel.Items.ItemQuantityMessage>();
      [global::ProtoBuf.ProtoMember(1, Name=@"itemsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<Belsavel.Items.ItemQuantityMessage> itemsList
      {
        get { return _itemsList; }
      }

    }

  }
}
