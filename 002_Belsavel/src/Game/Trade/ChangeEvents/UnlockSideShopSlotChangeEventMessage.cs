/*
 * Builds an unlock-side-shop-slot change event; the cost and slot quantity constructor chains to
 * this() so the change-event header exists before both values are stored.
 */
namespace Belsavel
{
  namespace Game.Trade.ChangeEvents
  {
    public partial class UnlockSideShopSlotChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      public UnlockSideShopSlotChangeEventMessage()
      {
        _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      }

      public UnlockSideShopSlotChangeEventMessage(int cost, int slotQuantity) : this()
      {
        _cost = cost;
        _slotQuantity = slotQuantity;
      }

    }

  }
}
