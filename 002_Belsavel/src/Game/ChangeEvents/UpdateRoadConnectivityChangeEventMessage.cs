/*
 * Road-connectivity update event whose constructor gives every new instance its own empty base
 * ChangeEventMessage before any other setup.
 */
namespace Belsavel
{
  namespace Game.ChangeEvents
  {
    public partial class UpdateRoadConnectivityChangeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage, global::Belsavel.Core.ChangeEvents.IChangeEvent
    {
      public UpdateRoadConnectivityChangeEventMessage()
      {
        _ChangeEventMessage = new global::Belsavel.Core.ChangeEvents.ChangeEventMessage();
      }

    }

  }
}
