/*
 * Carries two int values for infinite energy, infiniteEnergyLastCheckPoint and
 * timeForInfiniteEnergy, beside the generic change-event header. There is no constructor, so
 * callers set both through their setters after creating an empty instance.
 */
namespace Belsavel
{
  namespace Core.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InfiniteEnergyChangeEventMessage")]
    public partial class InfiniteEnergyChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      /// <summary>
      /// A fresh header, so ChangeEventMessage is non-null until a caller reassigns it.
      /// </summary>
      private global::Belsavel.Core.ChangeEvents.ChangeEventMessage _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ChangeEventMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage
      {
        get { return _ChangeEventMessage; }
        set { _ChangeEventMessage = value; }
      }

      private int _infiniteEnergyLastCheckPoint = default(int);
      /// <summary>
      /// Required, so field 2 is written even when it holds 0.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"infiniteEnergyLastCheckPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int infiniteEnergyLastCheckPoint
      {
        get { return _infiniteEnergyLastCheckPoint; }
        set { _infiniteEnergyLastCheckPoint = value; }
      }

      private int _timeForInfiniteEnergy = default(int);
      /// <summary>
      /// Field 3 is required likewise. Both ints stay 0 until assigned, and a negative value costs
      /// ten bytes as a varint.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"timeForInfiniteEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int timeForInfiniteEnergy
      {
        get { return _timeForInfiniteEnergy; }
        set { _timeForInfiniteEnergy = value; }
      }

    }

  }
}
