/*
 * Pairs one SaleItemMessage with its trading post slot index; the parameterless constructor leaves
 * both at their defaults for the serializer to fill.
 */
namespace Belsavel
{
  namespace Game.Trade
  {
    public partial class TradingPostSaleItemMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      public TradingPostSaleItemMessage() {}

      public TradingPostSaleItemMessage(global::Belsavel.Game.Trade.SaleItemMessage saleItem, int tradingPostSlotIndex)
      {
        _saleItem = saleItem;
        _tradingPostSlotIndex = tradingPostSlotIndex;
      }

    }

  }
}
