/*
 * A change event that names one industry subcategory, as an int, for clearing factory-locked order
 * assignments.
 */
namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage")]
    public partial class OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// A fresh instance from construction; Initialize does not touch it.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _industrySubcategory = default(int);
      /// <summary>
      /// Required, so subcategory 0 is still written; a negative value takes ten bytes under
      /// TwosComplement.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"industrySubcategory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int industrySubcategory
      {
        get { return _industrySubcategory; }
        set { _industrySubcategory = value; }
      }

      /// <summary>
      /// Called after default construction; it sets the one payload field and leaves the base
      /// message to the caller.
      /// </summary>
      public void Initialize(int industrySubcategory)
      {
        _industrySubcategory = industrySubcategory;
      }

    }

  }
}
