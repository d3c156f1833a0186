namespace Belsavel
{
  namespace Game
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AppFirstTimeUserOrdersMessage")]
    public partial class AppFirstTimeUserOrdersMessage : global::Belsavel.Core.Protobuf.ProtobufDictionary<int, global::Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage>
    {
      /// <summary>
      /// The scripted first orders of a business, by its item id; empty for a business that has none.
      /// </summary>
      public global::System.Collections.Generic.List<global::Belsavel.Game.AppFirstTimeUserOrderMessage> GetFirstTimeUserOrdersForBusinessType(int itemId)
      {
        global::Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage ordersPerBusiness;
        if (data.TryGetValue(itemId, out ordersPerBusiness))
        {
          return ordersPerBusiness._orders;
        }
        return new global::System.Collections.Generic.List<global::Belsavel.Game.AppFirstTimeUserOrderMessage>();
      }
    }

  }
}
