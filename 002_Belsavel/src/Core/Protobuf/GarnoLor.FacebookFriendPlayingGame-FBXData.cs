/*
 * Converts several social-login, notice and editor message classes to and from the protocol buffer
 * wire format through static Read methods and, for every type except
 * FacebookFriendPlayingGameMessage, matching Write methods on the partial GarnoLor type model.
 * Each Write checks the exact runtime type and then emits the non-null fields in ascending
 * field-number order. For nested messages it opens a length-delimited sub-item and calls the Write
 * overload for the nested type. Each Read loops over field headers until the reader reports the
 * end, fills the recognised fields and skips unknown ones. Most Read methods create the instance
 * on first need, but the FacebookUpdateGameFriendsMessage reader insists that one is passed in. A
 * Read and Write for the same type must agree on field numbers and wire types, or values are lost
 * or misread on a round trip.
 */
using System;
using ProtoBuf.Meta;
using Belsavel.Core.GameContext;
using Belsavel.Core.API;
using Belsavel.Core.SocialSignOn;
using Belsavel.Core.Editor;
using Belsavel.Social;
using Belsavel.DisplayNotice;

namespace Belsavel.Core.Protobuf
{    
    public sealed partial class GarnoLor : TypeModel {
        /// <summary>
        /// Builds or fills a FacebookFriendPlayingGameMessage from the reader. A caller may pass an
        /// existing instance to fill in place, or null to get a new one. Fields 1, 2 and 4 are
        /// strings, field 3 is a 32-bit integer, and fields 5 and 6 are booleans. Any other field
        /// number is skipped, so extra fields in the input do not stop decoding.
        /// </summary>
        private static Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage Read(Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage message, global::ProtoBuf.ProtoReader reader) {
            int num;
            // ReadFieldHeader returns the next field number, and a result of zero ends the loop at
            // the end of the input or of the enclosing sub-item. For example, the bytes 0x0A 0x02
            // 'a' 'b' give num 1 (wire type 2), and ReadString then returns "ab".
            while ((num = reader.ReadFieldHeader()) > 0) {
               if (num == 1) {
                  // The instance is created lazily inside each branch, so an existing message
                  // passed in is kept and filled rather than replaced. NoteObject registers the
                  // new object with the reader before any of its fields are read.
                  if (message == null) {
                     Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage obj_ = new Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  string fbuid = reader.ReadString();
                  // Only a non-null string replaces the current value, so merging into an existing
                  // message never clears fbuid through this path.
                  if (fbuid != null) message.fbuid = fbuid;
                  continue;
               }
               if (num == 2) {
                  if (message == null) {
                     Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage obj_ = new Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  string fbName = reader.ReadString();
                  if (fbName != null) message.fbName = fbName;
                  continue;
               }
               if (num == 3) {
                  if (message == null) {
                     Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage obj_ = new Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  // Value fields are assigned without a check, so the last occurrence wins. For
                  // example, field 3 read as 4 and then as 7 leaves level at 7.
                  int level = reader.ReadInt32();
                  message.level = level;
                  continue;
               }
               if (num == 4) {
                  if (message == null) {
                     Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage obj_ = new Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  string profileId = reader.ReadString();
                  if (profileId != null) message.profileId = profileId;
                  continue;
               }
               if (num == 5) {
                  if (message == null) {
                     Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage obj_ = new Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  // cantSendRequest, and cantSendGift below, are overwritten on each occurrence in
                  // the same way as level.
                  bool cantSendRequest = reader.ReadBoolean();
                  message.cantSendRequest = cantSendRequest;
                  continue;
               }
               if (num == 6) {
                  if (message == null) {
                     Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage obj_ = new Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  bool cantSendGift = reader.ReadBoolean();
                  message.cantSendGift = cantSendGift;
                  continue;
               }
               // An unknown field number still forces the instance to exist, so a payload made
               // only of unrecognised fields returns a new object rather than null.
               if (message == null) {
                  Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage obj_ = new Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage();
                  global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                  message = obj_;
               }
               // SkipField consumes the unrecognised value according to its wire type, which
               // leaves the reader positioned on the next header.
               reader.SkipField();
            }
            // Empty input never enters the loop, so this final check makes an empty payload decode
            // to a fresh default instance. A non-null argument with no matching fields is returned
            // unchanged.
            if (message == null) {
               Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage obj_ = new Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage();
               global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
               message = obj_;
            }
               return message;
        }

        /// <summary>
        /// Serialises a FacebookLoginMessage. Field 1 is the nested RequestMessage and fields 2 to
        /// 6 are strings, each written only when non-null. The message argument itself must not be
        /// null, because calling GetType on null throws NullReferenceException.
        /// </summary>
        private static void Write(Belsavel.Core.API.FacebookLoginMessage message, global::ProtoBuf.ProtoWriter writer) {
            // Only the exact type is accepted. An instance of a subclass is rejected through
            // ThrowUnexpectedSubtype rather than written with this field layout.
            if (message.GetType() != typeof(global::Belsavel.Core.API.FacebookLoginMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.FacebookLoginMessage), message.GetType());
            Belsavel.Core.API.RequestMessage requestMessage = message.RequestMessage;
            if (requestMessage != null) {
               // Field 1 with wire type String gives the header byte (1 << 3) | 2 = 10, which is
               // 0x0A, followed by a length prefix for the nested bytes.
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
               // StartSubItem opens a length-delimited region and EndSubItem closes it with the
               // same token. The nested Write must run between them, or its bytes fall outside the
               // region that the length prefix describes.
               global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(requestMessage, writer);
               Write(requestMessage, writer);
               global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            // For fbuid "ab" the output is 0x12 (field 2, wire type String), then the length 0x02,
            // then 'a' 'b'. A null value writes nothing, and Read then leaves the member at
            // whatever the new instance holds.
            string fbuid = message.fbuid;
            if (fbuid != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.ProtoWriter.WriteString(fbuid, writer);
            }
            string fbProfile = message.fbProfile;
            if (fbProfile != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.ProtoWriter.WriteString(fbProfile, writer);
            }
            string appRequests = message.appRequests;
            if (appRequests != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.ProtoWriter.WriteString(appRequests, writer);
            }
            // Field 5, like the other string fields here, is written as UTF-8 text behind a varint
            // length prefix.
            string accessToken = message.accessToken;
            if (accessToken != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.ProtoWriter.WriteString(accessToken, writer);
            }
            string encryptedFbProfile = message.encryptedFbProfile;
            if (encryptedFbProfile != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.ProtoWriter.WriteString(encryptedFbProfile, writer);
            }
        }

        /// <summary>
        /// Reads a FacebookLoginMessage using the same numbers as the Write above. Field 1 is
        /// decoded by the RequestMessage overload of Read inside a sub-item, and fields 2 to 6 are
        /// read as strings.
        /// </summary>
        private static Belsavel.Core.API.FacebookLoginMessage Read(Belsavel.Core.API.FacebookLoginMessage message, global::ProtoBuf.ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
               if (num == 1) {
                  if (message == null) {
                     Belsavel.Core.API.FacebookLoginMessage obj_ = new Belsavel.Core.API.FacebookLoginMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  // The current RequestMessage, possibly null, is passed to the nested Read as the
                  // instance to fill, so a repeated field 1 can build on what an earlier
                  // occurrence produced.
                  Belsavel.Core.API.RequestMessage RequestMessage = message.RequestMessage;
                  // StartSubItem reads the length prefix and limits the nested Read to that many
                  // bytes. EndSubItem then returns the reader to the outer message, so the loop
                  // continues with the next outer header.
                  global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                  RequestMessage = Read(RequestMessage, reader);
                  global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                  // Only a non-null result is stored, which keeps any RequestMessage already on
                  // the message.
                  if (RequestMessage != null) message.RequestMessage = RequestMessage;
                  continue;
               }
               if (num == 2) {
                  if (message == null) {
                     Belsavel.Core.API.FacebookLoginMessage obj_ = new Belsavel.Core.API.FacebookLoginMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  string fbuid = reader.ReadString();
                  if (fbuid != null) message.fbuid = fbuid;
                  continue;
               }
               if (num == 3) {
                  if (message == null) {
                     Belsavel.Core.API.FacebookLoginMessage obj_ = new Belsavel.Core.API.FacebookLoginMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  string fbProfile = reader.ReadString();
                  if (fbProfile != null) message.fbProfile = fbProfile;
                  continue;
               }
               if (num == 4) {
                  if (message == null) {
                     Belsavel.Core.API.FacebookLoginMessage obj_ = new Belsavel.Core.API.FacebookLoginMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  string appRequests = reader.ReadString();
                  if (appRequests != null) message.appRequests = appRequests;
                  continue;
               }
               if (num == 5) {
                  if (message == null) {
                     Belsavel.Core.API.FacebookLoginMessage obj_ = new Belsavel.Core.API.FacebookLoginMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  string accessToken = reader.ReadString();
                  if (accessToken != null) message.accessToken = accessToken;
                  continue;
               }
               if (num == 6) {
                  if (message == null) {
                     Belsavel.Core.API.FacebookLoginMessage obj_ = new Belsavel.Core.API.FacebookLoginMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  string encryptedFbProfile = reader.ReadString();
                  if (encryptedFbProfile != null) message.encryptedFbProfile = encryptedFbProfile;
                  continue;
               }
               if (message == null) {
                  Belsavel.Core.API.FacebookLoginMessage obj_ = new Belsavel.Core.API.FacebookLoginMessage();
                  global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                  message = obj_;
               }
               // Unknown fields, such as a field 7, are skipped after the instance exists.
               reader.SkipField();
            }
            // When no fields arrive, this still yields a new FacebookLoginMessage instead of null.
            if (message == null) {
               Belsavel.Core.API.FacebookLoginMessage obj_ = new Belsavel.Core.API.FacebookLoginMessage();
               global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
               message = obj_;
            }
               return message;
        }

        /// <summary>
        /// Writes a FacebookLogoutMessage, whose only field is the nested RequestMessage at number
        /// 1. If RequestMessage is null, the encoded message is zero bytes long.
        /// </summary>
        private static void Write(Belsavel.Core.API.FacebookLogoutMessage message, global::ProtoBuf.ProtoWriter writer) {
            if (message.GetType() != typeof(global::Belsavel.Core.API.FacebookLogoutMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.FacebookLogoutMessage), message.GetType());
            Belsavel.Core.API.RequestMessage requestMessage = message.RequestMessage;
            if (requestMessage != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(requestMessage, writer);
               Write(requestMessage, writer);
               global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Reads a FacebookLogoutMessage. Every field other than 1 is skipped, and a zero-length
        /// payload yields a new instance with RequestMessage left as constructed.
        /// </summary>
        private static Belsavel.Core.API.FacebookLogoutMessage Read(Belsavel.Core.API.FacebookLogoutMessage message, global::ProtoBuf.ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
               if (num == 1) {
                  if (message == null) {
                     Belsavel.Core.API.FacebookLogoutMessage obj_ = new Belsavel.Core.API.FacebookLogoutMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  // As in the login reader, the existing nested value is handed to Read, and only
                  // a non-null result is stored back.
                  Belsavel.Core.API.RequestMessage RequestMessage = message.RequestMessage;
                  global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                  RequestMessage = Read(RequestMessage, reader);
                  global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                  if (RequestMessage != null) message.RequestMessage = RequestMessage;
                  continue;
               }
               if (message == null) {
                  Belsavel.Core.API.FacebookLogoutMessage obj_ = new Belsavel.Core.API.FacebookLogoutMessage();
                  global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                  message = obj_;
               }
               reader.SkipField();
            }
            if (message == null) {
               Belsavel.Core.API.FacebookLogoutMessage obj_ = new Belsavel.Core.API.FacebookLogoutMessage();
               global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
               message = obj_;
            }
               return message;
        }

        /// <summary>
        /// Writes a FacebookSignInParametersMessage, which has no nested RequestMessage, so
        /// numbering starts at 1: fbuid, fbProfile, facebookAccessToken and appRequests are fields
        /// 1 to 4. The same member names carry other numbers in FacebookLoginMessage, where fbuid
        /// is 2, so the two layouts are not interchangeable.
        /// </summary>
        private static void Write(Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage message, global::ProtoBuf.ProtoWriter writer) {
            if (message.GetType() != typeof(global::Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage), message.GetType());
            string fbuid = message.fbuid;
            if (fbuid != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.ProtoWriter.WriteString(fbuid, writer);
            }
            string fbProfile = message.fbProfile;
            if (fbProfile != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.ProtoWriter.WriteString(fbProfile, writer);
            }
            string facebookAccessToken = message.facebookAccessToken;
            if (facebookAccessToken != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.ProtoWriter.WriteString(facebookAccessToken, writer);
            }
            string appRequests = message.appRequests;
            if (appRequests != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.ProtoWriter.WriteString(appRequests, writer);
            }
        }

        /// <summary>
        /// Reads a FacebookSignInParametersMessage using fields 1 to 4 as strings, skipping
        /// anything else. Empty input returns a new instance.
        /// </summary>
        private static Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage Read(Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage message, global::ProtoBuf.ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
               if (num == 1) {
                  if (message == null) {
                     Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage obj_ = new Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  string fbuid = reader.ReadString();
                  if (fbuid != null) message.fbuid = fbuid;
                  continue;
               }
               if (num == 2) {
                  if (message == null) {
                     Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage obj_ = new Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  string fbProfile = reader.ReadString();
                  if (fbProfile != null) message.fbProfile = fbProfile;
                  continue;
               }
               if (num == 3) {
                  if (message == null) {
                     Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage obj_ = new Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  string facebookAccessToken = reader.ReadString();
                  if (facebookAccessToken != null) message.facebookAccessToken = facebookAccessToken;
                  continue;
               }
               if (num == 4) {
                  if (message == null) {
                     Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage obj_ = new Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  string appRequests = reader.ReadString();
                  if (appRequests != null) message.appRequests = appRequests;
                  continue;
               }
               if (message == null) {
                  Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage obj_ = new Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage();
                  global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                  message = obj_;
               }
               reader.SkipField();
            }
            if (message == null) {
               Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage obj_ = new Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage();
               global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
               message = obj_;
            }
               return message;
        }

        /// <summary>
        /// Writes a FacebookUpdateGameFriendsMessage. Field 1 is the nested RequestMessage and
        /// field 2 is facebookGameFriends as a single string, each left out when null.
        /// </summary>
        private static void Write(Belsavel.Core.API.FacebookUpdateGameFriendsMessage message, global::ProtoBuf.ProtoWriter writer) {
            if (message.GetType() != typeof(global::Belsavel.Core.API.FacebookUpdateGameFriendsMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.FacebookUpdateGameFriendsMessage), message.GetType());
            Belsavel.Core.API.RequestMessage requestMessage = message.RequestMessage;
            if (requestMessage != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(requestMessage, writer);
               Write(requestMessage, writer);
               global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            string facebookGameFriends = message.facebookGameFriends;
            if (facebookGameFriends != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.ProtoWriter.WriteString(facebookGameFriends, writer);
            }
        }

        /// <summary>
        /// Unlike the other readers here, this one never creates the message: whenever it needs an
        /// instance and none was passed, ThrowCannotCreateInstance throws. Callers must therefore
        /// supply an existing FacebookUpdateGameFriendsMessage. With an instance passed in, it
        /// fills fields 1 and 2 and skips the rest like the others.
        /// </summary>
        private static Belsavel.Core.API.FacebookUpdateGameFriendsMessage Read(Belsavel.Core.API.FacebookUpdateGameFriendsMessage message, global::ProtoBuf.ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
               if (num == 1) {
                  if (message == null) {
                     global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.FacebookUpdateGameFriendsMessage));
                     message = null;
                  }
                  // At this point message is non-null, because the branch above throws otherwise,
                  // so reading its RequestMessage is valid.
                  Belsavel.Core.API.RequestMessage RequestMessage = message.RequestMessage;
                  global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                  RequestMessage = Read(RequestMessage, reader);
                  global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                  if (RequestMessage != null) message.RequestMessage = RequestMessage;
                  continue;
               }
               if (num == 2) {
                  if (message == null) {
                     global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.FacebookUpdateGameFriendsMessage));
                     message = null;
                  }
                  string facebookGameFriends = reader.ReadString();
                  // A null result keeps the current facebookGameFriends, matching the null-skip in
                  // the Write above.
                  if (facebookGameFriends != null) message.facebookGameFriends = facebookGameFriends;
                  continue;
               }
               if (message == null) {
                  global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.FacebookUpdateGameFriendsMessage));
                  message = null;
               }
               reader.SkipField();
            }
            // This check also covers empty input: with a null argument and no fields, the call
            // throws rather than returning a default object.
            if (message == null) {
               global::ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.FacebookUpdateGameFriendsMessage));
               message = null;
            }
            return message;
        }

        /// <summary>
        /// Writes a FacebookUserInfoMessage. Fields 1 to 4 each hold an AppRequestInfoMessage,
        /// written as a sub-item through that type's Write overload when non-null, and field 100 is
        /// hudButtonDismissTime.
        /// </summary>
        private static void Write(Belsavel.Social.FacebookUserInfoMessage message, global::ProtoBuf.ProtoWriter writer) {
            if (message.GetType() != typeof(global::Belsavel.Social.FacebookUserInfoMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Social.FacebookUserInfoMessage), message.GetType());
            Belsavel.Social.AppRequestInfoMessage requestInfo = message.giftSendInfo;
            if (requestInfo != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(requestInfo, writer);
               Write(requestInfo, writer);
               global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            // The requestInfo local is reused for all four nested fields. Each block writes its
            // own header number before the shared nested Write, so only the numbers tell the
            // fields apart on the wire: 1 giftSendInfo, 2 giftAcceptInfo, 3 askForHelpAcceptInfo
            // and 4 askForHelpSendInfo.
            requestInfo = message.giftAcceptInfo;
            if (requestInfo != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(requestInfo, writer);
               Write(requestInfo, writer);
               global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            requestInfo = message.askForHelpAcceptInfo;
            if (requestInfo != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(requestInfo, writer);
               Write(requestInfo, writer);
               global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            requestInfo = message.askForHelpSendInfo;
            if (requestInfo != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(requestInfo, writer);
               Write(requestInfo, writer);
               global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            // hudButtonDismissTime has no default check and is written every time, even when zero,
            // so each encoded FacebookUserInfoMessage carries field 100.
            long hudButtonDismissTime = message.hudButtonDismissTime;
            // Field 100 with wire type Variant gives the tag (100 << 3) | 0 = 800, which encodes
            // as the two varint bytes 0xA0 0x06. A negative long is written as a ten-byte varint,
            // because WriteInt64 with this wire type does not zigzag-encode.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(100, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(hudButtonDismissTime, writer);
        }

        /// <summary>
        /// Reads a FacebookUserInfoMessage with the same numbering as its Write. The four nested
        /// fields go through the AppRequestInfoMessage overload of Read inside sub-items, and field
        /// 100 is a 64-bit varint.
        /// </summary>
        private static Belsavel.Social.FacebookUserInfoMessage Read(Belsavel.Social.FacebookUserInfoMessage message, global::ProtoBuf.ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
               if (num == 1) {
                  if (message == null) {
                     Belsavel.Social.FacebookUserInfoMessage obj_ = new Belsavel.Social.FacebookUserInfoMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  // Each nested field reads into the value already on the message, so a repeated
                  // field 1 is handed to the nested Read together with the object built from the
                  // earlier occurrence.
                  Belsavel.Social.AppRequestInfoMessage giftSendInfo = message.giftSendInfo;
                  global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                  giftSendInfo = Read(giftSendInfo, reader);
                  global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                  if (giftSendInfo != null) message.giftSendInfo = giftSendInfo;
                  continue;
               }
               if (num == 2) {
                  if (message == null) {
                     Belsavel.Social.FacebookUserInfoMessage obj_ = new Belsavel.Social.FacebookUserInfoMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  Belsavel.Social.AppRequestInfoMessage giftAcceptInfo = message.giftAcceptInfo;
                  global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                  giftAcceptInfo = Read(giftAcceptInfo, reader);
                  global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                  if (giftAcceptInfo != null) message.giftAcceptInfo = giftAcceptInfo;
                  continue;
               }
               if (num == 3) {
                  if (message == null) {
                     Belsavel.Social.FacebookUserInfoMessage obj_ = new Belsavel.Social.FacebookUserInfoMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  Belsavel.Social.AppRequestInfoMessage askForHelpAcceptInfo = message.askForHelpAcceptInfo;
                  global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                  askForHelpAcceptInfo = Read(askForHelpAcceptInfo, reader);
                  global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                  if (askForHelpAcceptInfo != null) message.askForHelpAcceptInfo = askForHelpAcceptInfo;
                  continue;
               }
               if (num == 4) {
                  if (message == null) {
                     Belsavel.Social.FacebookUserInfoMessage obj_ = new Belsavel.Social.FacebookUserInfoMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  Belsavel.Social.AppRequestInfoMessage askForHelpSendInfo = message.askForHelpSendInfo;
                  global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                  askForHelpSendInfo = Read(askForHelpSendInfo, reader);
                  global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                  if (askForHelpSendInfo != null) message.askForHelpSendInfo = askForHelpSendInfo;
                  continue;
               }
               // Field 100 is matched explicitly, and numbers 5 to 99 fall through to the skip
               // path below.
               if (num == 100) {
                  if (message == null) {
                     Belsavel.Social.FacebookUserInfoMessage obj_ = new Belsavel.Social.FacebookUserInfoMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  // ReadInt64 reverses WriteInt64, so a negative time written above comes back
                  // unchanged. As with the other value fields, the last occurrence wins.
                  long hudButtonDismissTime = reader.ReadInt64();
                  message.hudButtonDismissTime = hudButtonDismissTime;
                  continue;
               }
               if (message == null) {
                  Belsavel.Social.FacebookUserInfoMessage obj_ = new Belsavel.Social.FacebookUserInfoMessage();
                  global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                  message = obj_;
               }
               // Any field other than 1 to 4 and 100 is consumed here after the instance has been
               // created.
               reader.SkipField();
            }
            if (message == null) {
               Belsavel.Social.FacebookUserInfoMessage obj_ = new Belsavel.Social.FacebookUserInfoMessage();
               global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
               message = obj_;
            }
               return message;
        }

        /// <summary>
        /// Writes an FBLoginNoticeMessage, whose only content is the DisplayNoticeMessage in field
        /// 1. It is serialised as a sub-item by the DisplayNoticeMessage overload of Write, and
        /// nothing is written when it is null.
        /// </summary>
        private static void Write(Belsavel.DisplayNotice.FBLoginNoticeMessage message, global::ProtoBuf.ProtoWriter writer) {
            if (message.GetType() != typeof(global::Belsavel.DisplayNotice.FBLoginNoticeMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.DisplayNotice.FBLoginNoticeMessage), message.GetType());
            Belsavel.DisplayNotice.DisplayNoticeMessage displayNotice = message.displayNotice;
            if (displayNotice != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(displayNotice, writer);
               Write(displayNotice, writer);
               global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }

        /// <summary>
        /// Reads an FBLoginNoticeMessage. Field 1 becomes its displayNotice through the
        /// DisplayNoticeMessage overload of Read, other fields are skipped, and empty input yields
        /// a new instance.
        /// </summary>
        private static Belsavel.DisplayNotice.FBLoginNoticeMessage Read(Belsavel.DisplayNotice.FBLoginNoticeMessage message, global::ProtoBuf.ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
               if (num == 1) {
                  if (message == null) {
                     Belsavel.DisplayNotice.FBLoginNoticeMessage obj_ = new Belsavel.DisplayNotice.FBLoginNoticeMessage();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  Belsavel.DisplayNotice.DisplayNoticeMessage displayNotice = message.displayNotice;
                  global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                  displayNotice = Read(displayNotice, reader);
                  global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                  if (displayNotice != null) message.displayNotice = displayNotice;
                  continue;
               }
               if (message == null) {
                  Belsavel.DisplayNotice.FBLoginNoticeMessage obj_ = new Belsavel.DisplayNotice.FBLoginNoticeMessage();
                  global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                  message = obj_;
               }
               reader.SkipField();
            }
            if (message == null) {
               Belsavel.DisplayNotice.FBLoginNoticeMessage obj_ = new Belsavel.DisplayNotice.FBLoginNoticeMessage();
               global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
               message = obj_;
            }
               return message;
        }

        /// <summary>
        /// Writes an FBXData with four string fields: TransferUVFBX, TransferUVAssetPath,
        /// TransferPrefabAssetPath and TransferOriginalFBXPath as numbers 1 to 4. Any that are null
        /// are left out.
        /// </summary>
        private static void Write(Belsavel.Core.Editor.FBXData message, global::ProtoBuf.ProtoWriter writer) {
            if (message.GetType() != typeof(global::Belsavel.Core.Editor.FBXData)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.Editor.FBXData), message.GetType());
            string transferUVFBX = message.TransferUVFBX;
            if (transferUVFBX != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.ProtoWriter.WriteString(transferUVFBX, writer);
            }
            string transferUVAssetPath = message.TransferUVAssetPath;
            if (transferUVAssetPath != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.ProtoWriter.WriteString(transferUVAssetPath, writer);
            }
            string transferPrefabAssetPath = message.TransferPrefabAssetPath;
            if (transferPrefabAssetPath != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.ProtoWriter.WriteString(transferPrefabAssetPath, writer);
            }
            string transferOriginalFBXPath = message.TransferOriginalFBXPath;
            if (transferOriginalFBXPath != null) {
               global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
               global::ProtoBuf.ProtoWriter.WriteString(transferOriginalFBXPath, writer);
            }
        }

        /// <summary>
        /// Reads an FBXData with the same numbering as its Write, assigning each non-null string
        /// through the matching member. Unknown fields are skipped, and a new instance is created
        /// on first need.
        /// </summary>
        private static Belsavel.Core.Editor.FBXData Read(Belsavel.Core.Editor.FBXData message, global::ProtoBuf.ProtoReader reader) {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0) {
               if (num == 1) {
                  if (message == null) {
                     Belsavel.Core.Editor.FBXData obj_ = new Belsavel.Core.Editor.FBXData();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  string transferUVFBX = reader.ReadString();
                  if (transferUVFBX != null) message.TransferUVFBX = transferUVFBX;
                  continue;
               }
               if (num == 2) {
                  if (message == null) {
                     Belsavel.Core.Editor.FBXData obj_ = new Belsavel.Core.Editor.FBXData();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  string transferUVAssetPath = reader.ReadString();
                  if (transferUVAssetPath != null) message.TransferUVAssetPath = transferUVAssetPath;
                  continue;
               }
               if (num == 3) {
                  if (message == null) {
                     Belsavel.Core.Editor.FBXData obj_ = new Belsavel.Core.Editor.FBXData();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  string transferPrefabAssetPath = reader.ReadString();
                  if (transferPrefabAssetPath != null) message.TransferPrefabAssetPath = transferPrefabAssetPath;
                  continue;
               }
               if (num == 4) {
                  if (message == null) {
                     Belsavel.Core.Editor.FBXData obj_ = new Belsavel.Core.Editor.FBXData();
                     global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                     message = obj_;
                  }
                  string transferOriginalFBXPath = reader.ReadString();
                  if (transferOriginalFBXPath != null) message.TransferOriginalFBXPath = transferOriginalFBXPath;
                  continue;
               }
               if (message == null) {
                  Belsavel.Core.Editor.FBXData obj_ = new Belsavel.Core.Editor.FBXData();
                  global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
                  message = obj_;
               }
               // Skipping keeps decoding going when the input carries field numbers this layout
               // does not know.
               reader.SkipField();
            }
            // An FBXData payload with no fields still decodes to a new instance rather than null.
            if (message == null) {
               Belsavel.Core.Editor.FBXData obj_ = new Belsavel.Core.Editor.FBXData();
               global::ProtoBuf.ProtoReader.NoteObject(obj_, reader);
               message = obj_;
            }
               return message;
        }
    }
}
