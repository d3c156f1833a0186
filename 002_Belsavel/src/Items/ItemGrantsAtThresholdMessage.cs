/*
 * Lists the items granted at one threshold value. ItemGrantScheduleMessage maps int keys to these,
 * and ItemGrantSchedulesMessage maps string keys to those schedules.
 */
namespace Belsavel
{
  namespace Items
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemGrantsAtThresholdMessage")]
    public partial class ItemGrantsAtThresholdMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      private int _thresholdValue = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"thresholdValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int thresholdValue
      {
        get { return _thresholdValue; }
        set { _thresholdValue = value; }
      }

      /// <summary>
      /// Starts as an empty list. An empty list writes nothing under tag 2 and comes back empty
      /// rather than null.
      /// </summary>
      private global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> _itemsToGrant = new global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage>();
      [global::ProtoBuf.ProtoMember(2, Name=@"itemsToGrant", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> itemsToGrant
      {
        get { return _itemsToGrant; }
        set { _itemsToGrant = value; }
      }

    }

  }
}
