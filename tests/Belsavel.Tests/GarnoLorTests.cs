/*
 * Round-trips protocol messages through the GarnoLor model and checks that every field survives.
 * Write serializes a message into a fresh MemoryStream and returns its bytes. Read turns bytes
 * back into a requested type. Wrap nests a message in a SelfDescribingProtobufMessage that carries
 * the message's full type name and its encoded bytes, which is how change events and model values
 * travel inside requests and responses. Nested payloads are therefore read in two steps: the outer
 * message first, then each inner messageData as the type that messageType names.
 */
using System.IO;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using ProtoBuf;
using Xunit;

namespace Belsavel.Tests
{
    public class GarnoLorTests
    {
        static byte[] Write(GarnoLor model, object message)
        {
            using (var stream = new MemoryStream())
            {
                model.Serialize(stream, message);
                // ToArray returns only the bytes written, not the stream's spare capacity.
                return stream.ToArray();
            }
        }

        static T Read<T>(GarnoLor model, byte[] bytes)
        {
            using (var stream = new MemoryStream(bytes))
            {
                // Null is passed as the value to read into, so a new T is built from the bytes.
                return (T)model.Deserialize(stream, null, typeof(T));
            }
        }

        static SelfDescribingProtobufMessage Wrap(GarnoLor model, object message)
        {
            // The inner bytes come from the same model, so Read can decode them later using the
            // type named in messageType.
            return new SelfDescribingProtobufMessage { messageType = message.GetType().FullName, messageData = Write(model, message) };
        }

        [Fact]
        public void LoginAndItsResponseComeBackFieldForField()
        {
            var model = new GarnoLor();
            var store = new StoreCellChangeEventMessage();
            store.cellChangeEventMessage = new CellChangeEventMessage { cellId = 42UL, ChangeEventMessage = new ChangeEventMessage { version = 3, time = 1500000000L } };
            var space = new UsedSpaceTrackingChangeEventMessage { assetBundleUsedDiskSpace = 2048, ChangeEventMessage = new ChangeEventMessage { version = 4, time = 1500000060L } };
            var login = new LoginMessage { udid = "device-1", tefa = true, points = 7 };
            // The request carries two wrapped events of different types, so both their order and
            // their separate decoding are checked.
            login.RequestMessage = new RequestMessage { cv = "1.0", method = "login", st = "session", changeEvents = new[] { Wrap(model, store), Wrap(model, space) } };

            // Only the outer login message is encoded here. Its change events were already encoded
            // by Wrap, so they come back as bytes to be read separately.
            LoginMessage loginRead = Read<LoginMessage>(model, Write(model, login));

            Assert.Equal("device-1", loginRead.udid);
            Assert.True(loginRead.tefa);
            Assert.Equal(7, loginRead.points);
            Assert.Equal("1.0", loginRead.RequestMessage.cv);
            Assert.Equal("login", loginRead.RequestMessage.method);
            Assert.Equal("session", loginRead.RequestMessage.st);
            Assert.Equal(2, loginRead.RequestMessage.changeEvents.Length);
            Assert.Equal(typeof(StoreCellChangeEventMessage).FullName, loginRead.RequestMessage.changeEvents[0].messageType);
            // Each event's bytes are decoded on their own, as the type its wrapper names.
            var storeRead = Read<StoreCellChangeEventMessage>(model, loginRead.RequestMessage.changeEvents[0].messageData);
            Assert.Equal(42UL, storeRead.cellChangeEventMessage.cellId);
            Assert.Equal(3U, storeRead.cellChangeEventMessage.ChangeEventMessage.version);
            Assert.Equal(1500000000L, storeRead.cellChangeEventMessage.ChangeEventMessage.time);
            Assert.Equal(typeof(UsedSpaceTrackingChangeEventMessage).FullName, loginRead.RequestMessage.changeEvents[1].messageType);
            var spaceRead = Read<UsedSpaceTrackingChangeEventMessage>(model, loginRead.RequestMessage.changeEvents[1].messageData);
            Assert.Equal(2048, spaceRead.assetBundleUsedDiskSpace);
            Assert.Equal(4U, spaceRead.ChangeEventMessage.version);
            Assert.Equal(1500000060L, spaceRead.ChangeEventMessage.time);

            var userInfo = new UserInfoMessage { id = 12, mobId = "mob-12", level = 3, experience = 450L };
            userInfo.unlockedItemIds.Add("house");
            var response = new ResponseMessage { callResult = new CallResultMessage { clearLocalData = true } };
            // gameContext is a byte field that holds an encoded GameContextMessage, so it is also
            // read in a second step below.
            response.gameContext = Write(model, new GameContextMessage { SystemDataVersion = "sdv-7", ChangeEventVersion = 5U });
            response.modelKeys = new[] { "UserInfo" };
            // Model values are wrapped twice: the UserInfo message inside a self-describing
            // wrapper, and that wrapper encoded into bytes.
            response.modelValues = new[] { Write(model, Wrap(model, userInfo)) };

            ResponseMessage responseRead = Read<ResponseMessage>(model, Write(model, response));

            Assert.True(responseRead.callResult.clearLocalData);
            // An error message that was never set stays null after the round trip.
            Assert.Null(responseRead.callResult.errorMessage);
            var contextRead = Read<GameContextMessage>(model, responseRead.gameContext);
            Assert.Equal("sdv-7", contextRead.SystemDataVersion);
            Assert.Equal(5U, contextRead.ChangeEventVersion);
            Assert.Equal(new[] { "UserInfo" }, responseRead.modelKeys);
            var wrapperRead = Read<SelfDescribingProtobufMessage>(model, responseRead.modelValues[0]);
            Assert.Equal(typeof(UserInfoMessage).FullName, wrapperRead.messageType);
            var userInfoRead = Read<UserInfoMessage>(model, wrapperRead.messageData);
            Assert.Equal(12, userInfoRead.id);
            Assert.Equal("mob-12", userInfoRead.mobId);
            Assert.Equal(3, userInfoRead.level);
            Assert.Equal(450L, userInfoRead.experience);
            Assert.Equal(new[] { "house" }, userInfoRead.unlockedItemIds);
        }

        [Fact]
        public void AnErrorTypeWithoutAWireNumberIsRefused()
        {
            // The cast forces 42 into ErrorType. The test expects writing to fail, because the
            // model has no wire number for that value.
            var response = new ResponseMessage { callResult = new CallResultMessage { errorMessage = new ErrorMessage { message = "banned", errorType = (ErrorMessage.ErrorType)42 } } };

            Assert.Throws<ProtoException>(() => Write(new GarnoLor(), response));
        }
    }
}
