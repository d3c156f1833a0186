/*
 * Protobuf-net contract for the dialog data of a tutorial action, held by an action's dialogInfo
 * member. All seven fields, tags 1 to 7, are IsRequired, so each is written even at its default.
 * The string backing fields start as empty strings rather than null, so a new instance can be
 * written and read back without null checks on them.
 */
namespace Belsavel
{
  namespace Tutorials
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TutorialActionDialogInfoMessage")]
    public partial class TutorialActionDialogInfoMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private string _header = "";
      /// <summary>
      /// Tag numbers, not names, identify fields on the wire, so renumbering a tag here makes
      /// dialogs that were already serialized decode into the wrong members.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"header", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string header
      {
        get { return _header; }
        set { _header = value; }
      }

      private string _body = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string body
      {
        get { return _body; }
        set { _body = value; }
      }

      private string _characterImage = "";
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"characterImage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string characterImage
      {
        get { return _characterImage; }
        set { _characterImage = value; }
      }

      private string _prefabName = "";
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"prefabName", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string prefabName
      {
        get { return _prefabName; }
        set { _prefabName = value; }
      }

      /// <summary>
      /// requireDismiss, dismissAfterMs and backButtonDismissable are independent fields, and this
      /// message does not tie any one of them to the others.
      /// </summary>
      private bool _requireDismiss = default(bool);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"requireDismiss", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool requireDismiss
      {
        get { return _requireDismiss; }
        set { _requireDismiss = value; }
      }

      /// <summary>
      /// Stored as a whole count of milliseconds in an int, so 1.5 seconds is 1500, and
      /// TwosComplement encodes it as a varint.
      /// </summary>
      private int _dismissAfterMs = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"dismissAfterMs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int dismissAfterMs
      {
        get { return _dismissAfterMs; }
        set { _dismissAfterMs = value; }
      }

      private bool _backButtonDismissable = default(bool);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"backButtonDismissable", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool backButtonDismissable
      {
        get { return _backButtonDismissable; }
        set { _backButtonDismissable = value; }
      }

    }

  }
}
