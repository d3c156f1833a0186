/*
 * Protobuf-net contract for one tutorial action, where five required scalars at tags 1 to 5
 * describe it and six optional sub-messages at tags 100 to 105 carry details for dialog, game
 * object, cell, state, craft and position. The sub-message fields start null, and protobuf-net
 * writes only the ones that are set, so a reader sees null for every detail block the writer left
 * out. The class does not link the type string to the detail blocks; any such pairing is up to the
 * code that fills and reads them.
 */
namespace Belsavel
{
  namespace Tutorials
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TutorialActionMessage")]
    public partial class TutorialActionMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _actionId = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"actionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int actionId
      {
        get { return _actionId; }
        set { _actionId = value; }
      }

      /// <summary>
      /// Starts as an empty string, not null, and as an IsRequired member it is written on every
      /// serialization.
      /// </summary>
      private string _type = "";
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string type
      {
        get { return _type; }
        set { _type = value; }
      }

      /// <summary>
      /// Whole milliseconds in an int, and with TwosComplement a value such as 250 takes two varint
      /// bytes.
      /// </summary>
      private int _delayMs = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"delayMs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int delayMs
      {
        get { return _delayMs; }
        set { _delayMs = value; }
      }

      private bool _revertsOnEnded = default(bool);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"revertsOnEnded", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool revertsOnEnded
      {
        get { return _revertsOnEnded; }
        set { _revertsOnEnded = value; }
      }

      /// <summary>
      /// The position among sibling actions is stored as given; this class neither sorts arrays by
      /// it nor checks for duplicate values.
      /// </summary>
      private int _order = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int order
      {
        get { return _order; }
        set { _order = value; }
      }

      /// <summary>
      /// Tags 100 and up sit apart from the core fields 1 to 5, so more core fields can be added
      /// below 100 without colliding with the detail blocks.
      /// </summary>
      private global::Belsavel.Tutorials.TutorialActionDialogInfoMessage _dialogInfo = null;
      [global::ProtoBuf.ProtoMember(100, IsRequired = false, Name=@"dialogInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Tutorials.TutorialActionDialogInfoMessage dialogInfo
      {
        get { return _dialogInfo; }
        set { _dialogInfo = value; }
      }

      private global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage _gameObjectInfo = null;
      [global::ProtoBuf.ProtoMember(101, IsRequired = false, Name=@"gameObjectInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Tutorials.TutorialActionGameObjectInfoMessage gameObjectInfo
      {
        get { return _gameObjectInfo; }
        set { _gameObjectInfo = value; }
      }

      /// <summary>
      /// As an optional member, a null value here is left out when writing, and it stays null after
      /// reading data without tag 102.
      /// </summary>
      private global::Belsavel.Tutorials.TutorialActionCellInfoMessage _cellInfo = null;
      [global::ProtoBuf.ProtoMember(102, IsRequired = false, Name=@"cellInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Tutorials.TutorialActionCellInfoMessage cellInfo
      {
        get { return _cellInfo; }
        set { _cellInfo = value; }
      }

      private global::Belsavel.Tutorials.TutorialActionStateInfoMessage _stateInfo = null;
      [global::ProtoBuf.ProtoMember(103, IsRequired = false, Name=@"stateInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Tutorials.TutorialActionStateInfoMessage stateInfo
      {
        get { return _stateInfo; }
        set { _stateInfo = value; }
      }

      private global::Belsavel.Tutorials.TutorialActionCraftInfoMessage _craftInfo = null;
      [global::ProtoBuf.ProtoMember(104, IsRequired = false, Name=@"craftInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Tutorials.TutorialActionCraftInfoMessage craftInfo
      {
        get { return _craftInfo; }
        set { _craftInfo = value; }
      }

      private global::Belsavel.Tutorials.TutorialActionPositionInfoMessage _positionInfo = null;
      [global::ProtoBuf.ProtoMember(105, IsRequired = false, Name=@"positionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Tutorials.TutorialActionPositionInfoMessage positionInfo
      {
        get { return _positionInfo; }
        set { _positionInfo = value; }
      }

    }

  }
}
