/*
 * Describes a board change that adds an expansion, identified by an int, with a flag for paying
 * with favor and a starting cell id. It implements IChangeEvent and wraps a ChangeEventMessage as
 * field 1. Every instance creates that message at construction, so it is written unless replaced
 * with null.
 */
namespace Belsavel
{
  namespace CellBoard.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AddExpansionChangeEventMessage")]
    public partial class AddExpansionChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// Parameterless constructor that lets the serializer create an instance before filling in
      /// its fields.
      /// </summary>
      public AddExpansionChangeEventMessage()
      {
      }

      /// <summary>
      /// Sets only expansionId and withFavor. startingCellId stays 0 until assigned, and the field
      /// initializer has already created ChangeEventMessage before this body runs.
      /// </summary>
      public AddExpansionChangeEventMessage(int expansionId, bool withFavor)
      {
        this.expansionId = expansionId;
        this.withFavor = withFavor;
      }

      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _expansionId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"expansionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int expansionId
      {
        get { return _expansionId; }
        set { _expansionId = value; }
      }

      private bool _withFavor = default(bool);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"withFavor", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool withFavor
      {
        get { return _withFavor; }
        set { _withFavor = value; }
      }

      /// <summary>
      /// A required ulong, so 0 is written when no starting cell id was assigned.
      /// </summary>
      private ulong _startingCellId = default(ulong);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"startingCellId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong startingCellId
      {
        get { return _startingCellId; }
        set { _startingCellId = value; }
      }

    }

  }
}
