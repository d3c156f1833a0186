/*
 * Request to save an edited level: the API request header at tag 1, the level id, the level
 * content as raw bytes, a name and comments. It implements IAPIRequest alongside the message base.
 */
namespace Belsavel
{
  namespace Puzzle
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SaveEditedLevelDataMessage")]
    public partial class SaveEditedLevelDataMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.IAPIRequest
    {
      /// <summary>
      /// Null by default and optional, so the header is left out of the output until a caller
      /// assigns one.
      /// </summary>
      private global::Belsavel.Core.API.RequestMessage _RequestMessage = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"RequestMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.API.RequestMessage RequestMessage
      {
        get { return _RequestMessage; }
        set { _RequestMessage = value; }
      }

      private int _levelId = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"levelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int levelId
      {
        get { return _levelId; }
        set { _levelId = value; }
      }

      /// <summary>
      /// A bytes field, written length-prefixed as-is with no text encoding applied here; a null
      /// array is left out entirely.
      /// </summary>
      private byte[] _levelJson = null;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"levelJson", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public byte[] levelJson
      {
        get { return _levelJson; }
        set { _levelJson = value; }
      }

      /// <summary>
      /// Name and comments start as empty strings and are required, so both are written even when
      /// blank.
      /// </summary>
      private string _name = "";
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }

      private string _comments = "";
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"comments", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string comments
      {
        get { return _comments; }
        set { _comments = value; }
      }

    }

  }
}
