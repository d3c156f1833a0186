/*
 * Builds a request that carries the shared request header and a list of integer category ids to
 * the server, as protobuf fields 1 and 2. The two-argument constructor is the usual way to build
 * one with a chosen blocking mode.
 */
namespace Belsavel
{
  namespace Core.API
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderManagerResetBufferedOrdersMessage")]
    public partial class OrderManagerResetBufferedOrdersMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      /// <summary>
      /// Starts as a fresh header whose IsBlockingCall is true, so a message built with the empty
      /// constructor is blocking unless changed.
      /// </summary>
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = new global::Belsavel.Core.API.RequestMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      private global::System.Collections.Generic.List<int> _resetCategoryIds = new global::System.Collections.Generic.List<int>();
      /// <summary>
      /// The list is not packed, so each id is written as its own field-2 entry. Deserializing
      /// appends to this list rather than replacing it.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"resetCategoryIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> resetCategoryIds
      {
        get { return _resetCategoryIds; }
        set { _resetCategoryIds = value; }
      }

      public OrderManagerResetBufferedOrdersMessage() {}

      public OrderManagerResetBufferedOrdersMessage(bool isBlockingCall, global::System.Collections.Generic.List<int> resetCategoryIds)
      {
        _RequestMessage = new global::Belsavel.Core.API.RequestMessage(isBlockingCall);
        // Stores the caller's list reference rather than a copy, so later edits to that list
        // change what gets sent.
        _resetCategoryIds = resetCategoryIds;
      }

    }

  }
}
