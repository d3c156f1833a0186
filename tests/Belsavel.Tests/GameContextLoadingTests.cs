/*
 * Tests how the change event queue recovers from a failed request. Events piggybacked onto a
 * request must go back into the queue ahead of events added after the send, once an error reply is
 * handled.
 */
using System.Linq;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Game;
using Xunit;

namespace Belsavel.Tests
{
    [Collection("Unity engine")]
    public class GameContextLoadingTests
    {

        [Fact]
        public void AnErrorReplyPutsTheSentChangeEventsBackBeforeTheOnesAddedSince()
        {
            // The loaded response is built with 4, and the two events queued afterwards come out
            // as versions 5 and 6.
            GameData.Load(GameData.Response(4, ("UserInfo", GameData.User(42, 7))));
            ChangeEventController changeEvents = GameData.ChangeEvents;
            changeEvents.AddChangeEvent(new LoginSuccessChangeEventMessage());
            var request = new ApplyChangesMessage();
            // Piggybacking moves the login event onto the request, so the space tracking event
            // added next is queued after the send.
            changeEvents.PiggybackChangeEventsOntoRequestMessage(request);
            changeEvents.AddChangeEvent(new UsedSpaceTrackingChangeEventMessage());

            var reply = new ResponseMessage();
            reply.callResult = new CallResultMessage();
            reply.callResult.errorMessage = new ErrorMessage("Server busy", 503);
            changeEvents.HandleAPIRequestError(request, reply);

            Assert.True(changeEvents.PendingChangeEvents.IsEmpty);
            IChangeEvent[] queued = changeEvents.ChangeEvents.ToArray();
            Assert.IsType<LoginSuccessChangeEventMessage>(queued[0]);
            Assert.IsType<UsedSpaceTrackingChangeEventMessage>(queued[1]);
            // Versions run 5 then 6 in queue order, so the events put back keep their numbering
            // ahead of the later event.
            Assert.Equal(new uint[] { 5, 6 }, queued.Select(changeEvent => changeEvent.ChangeEventMessage.version));
        }
    }
}
