/*
 * Hand-written protobuf serialization for social sign-in, sign-out, user-profile and
 * sound-settings messages, as static Write and Read overloads on the GarnoLor type model. Each
 * Write first rejects any subclass of its exact type. It then emits fields in field-number order,
 * wraps each nested message as a length-delimited sub-item and hands it to the Write overload for
 * that nested type. Each Read loops over field headers until the reader reports the end of the
 * current message, creates its target lazily, merges nested messages into what the target already
 * holds, and skips unknown field numbers. Every nested read or write sits between a StartSubItem
 * and EndSubItem pair, which tells the reader or writer where the inner message ends.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Core.SocialSignOn;
using System;

namespace Belsavel.Core.Protobuf
{
	public sealed partial class GarnoLor : TypeModel
	{
		/// <summary>
		/// Reads a SocialLoginMessage field by field until the current message or sub-item ends,
		/// merging into obj if one is given. It never returns null: with no fields at all, a fresh
		/// empty message comes back.
		/// </summary>
		private static SocialLoginMessage Read(SocialLoginMessage obj, ProtoReader source)
		{
			int fieldNumber;
			// ReadFieldHeader returns zero once the reader reaches the end of the data or the
			// limit of the enclosing sub-item, and that ends the loop. A positive result is the
			// field number of the next header, with its wire type kept inside the reader.
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				// num is shared by the three Int64 cases 4, 5 and 6. Each read overwrites its
				// field, so if a field number appears twice the later value on the wire wins.
				long num;
				switch (fieldNumber)
				{
				case 1:
				{
					// Every case builds the target on first use and registers it through
					// NoteObject before reading any value. A target passed in by the caller is
					// kept and filled in; only a null one is replaced.
					if (obj == null)
					{
						SocialLoginMessage socialLoginMessage = new SocialLoginMessage();
						ProtoReader.NoteObject(socialLoginMessage, source);
						obj = socialLoginMessage;
					}
					// StartSubItem reads the length prefix and limits the reader to that many
					// bytes, so the nested Read stops at the sub-item's end. EndSubItem then
					// restores the outer limit, so these three calls must stay in this order.
					SubItemToken token = ProtoReader.StartSubItem(source);
					// The current RequestMessage is passed in, so a repeated field 1 merges into
					// the existing instance instead of replacing it.
					RequestMessage requestMessage = GarnoLor.Read(obj.RequestMessage, source);
					ProtoReader.EndSubItem(token, source);
					RequestMessage requestMessage2 = requestMessage;
					// A null result leaves the existing value in place, so reading can fill a
					// field but never clear it.
					if (requestMessage2 != null)
					{
						obj.RequestMessage = requestMessage2;
					}
					continue;
				}
				case 2:
				{
					if (obj == null)
					{
						SocialLoginMessage socialLoginMessage2 = new SocialLoginMessage();
						ProtoReader.NoteObject(socialLoginMessage2, source);
						obj = socialLoginMessage2;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					// Field 2 carries the login message, merged into the existing loginMessage the
					// same way field 1 is merged.
					LoginMessage loginMessage = GarnoLor.Read(obj.loginMessage, source);
					ProtoReader.EndSubItem(token, source);
					LoginMessage loginMessage2 = loginMessage;
					if (loginMessage2 != null)
					{
						obj.loginMessage = loginMessage2;
					}
					continue;
				}
				case 3:
				{
					if (obj == null)
					{
						SocialLoginMessage socialLoginMessage3 = new SocialLoginMessage();
						ProtoReader.NoteObject(socialLoginMessage3, source);
						obj = socialLoginMessage3;
					}
					// A string is length-delimited on the wire. The null check keeps the existing
					// callResult if the reader hands back null.
					string text = source.ReadString();
					if (text != null)
					{
						obj.callResult = text;
						continue;
					}
					continue;
				}
				case 4:
				{
					if (obj == null)
					{
						SocialLoginMessage socialLoginMessage4 = new SocialLoginMessage();
						ProtoReader.NoteObject(socialLoginMessage4, source);
						obj = socialLoginMessage4;
					}
					// Field 4 is a signed 64-bit varint stored straight into deviceId, with no
					// merge.
					num = source.ReadInt64();
					obj.deviceId = num;
					continue;
				}
				case 5:
				{
					if (obj == null)
					{
						SocialLoginMessage socialLoginMessage5 = new SocialLoginMessage();
						ProtoReader.NoteObject(socialLoginMessage5, source);
						obj = socialLoginMessage5;
					}
					// Field 5 follows the same overwrite rule as field 4.
					num = source.ReadInt64();
					obj.socialAccountId = num;
					continue;
				}
				case 6:
				{
					if (obj == null)
					{
						SocialLoginMessage socialLoginMessage6 = new SocialLoginMessage();
						ProtoReader.NoteObject(socialLoginMessage6, source);
						obj = socialLoginMessage6;
					}
					// Field 6 follows the same overwrite rule as fields 4 and 5.
					num = source.ReadInt64();
					obj.socialUserId = num;
					continue;
				}
				case 7:
				{
					if (obj == null)
					{
						SocialLoginMessage socialLoginMessage7 = new SocialLoginMessage();
						ProtoReader.NoteObject(socialLoginMessage7, source);
						obj = socialLoginMessage7;
					}
					// Field 7 is a varint boolean. Like the Int64 fields, a repeat overwrites the
					// earlier value.
					bool flag = source.ReadBoolean();
					obj.isNewSocialAccount = flag;
					continue;
				}
				}
				// Field numbers with no case fall through to here. The target is still created, so
				// a message holding only unknown fields still comes back as an instance.
				if (obj == null)
				{
					SocialLoginMessage socialLoginMessage8 = new SocialLoginMessage();
					ProtoReader.NoteObject(socialLoginMessage8, source);
					obj = socialLoginMessage8;
				}
				// SkipField discards the unknown payload according to its wire type, so the next
				// header is read from the right offset.
				source.SkipField();
			}
			// Reached with obj still null only when the message had no fields at all.
			if (obj == null)
			{
				SocialLoginMessage socialLoginMessage9 = new SocialLoginMessage();
				ProtoReader.NoteObject(socialLoginMessage9, source);
				obj = socialLoginMessage9;
			}
			return obj;
		}

		private static void Write(SocialNetworkSignInParametersMessage obj, ProtoWriter dest)
		{
			// obj must not be null, because GetType is called on it. Only the exact declared type
			// passes; any subclass throws through ThrowUnexpectedSubtype before anything is
			// written.
			if (obj.GetType() != typeof(SocialNetworkSignInParametersMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(SocialNetworkSignInParametersMessage), obj.GetType());
			}
			// facebook is written only when set. A null reference emits nothing, so a reader sees
			// the field as absent and not as an empty message.
			FacebookSignInParametersMessage facebook = obj.facebook;
			if (facebook != null)
			{
				// The header for field 1 with wire type String is the single byte 0x0A, that is (1
				// << 3) | 2. StartSubItem sets up the length prefix, and EndSubItem completes it
				// once the nested Write has run.
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(facebook, dest);
				GarnoLor.Write(facebook, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}

		private static SocialNetworkSignInParametersMessage Read(SocialNetworkSignInParametersMessage obj, ProtoReader source)
		{
			int fieldNumber;
			// The loop has the same shape as the SocialLoginMessage reader, with field 1 as the
			// only known field.
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
				{
					if (obj == null)
					{
						SocialNetworkSignInParametersMessage socialNetworkSignInParametersMessage = new SocialNetworkSignInParametersMessage();
						ProtoReader.NoteObject(socialNetworkSignInParametersMessage, source);
						obj = socialNetworkSignInParametersMessage;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					// Passing obj.facebook lets a repeated field 1 merge into the parameters
					// already read.
					FacebookSignInParametersMessage facebookSignInParametersMessage = GarnoLor.Read(obj.facebook, source);
					ProtoReader.EndSubItem(token, source);
					FacebookSignInParametersMessage facebookSignInParametersMessage2 = facebookSignInParametersMessage;
					if (facebookSignInParametersMessage2 != null)
					{
						obj.facebook = facebookSignInParametersMessage2;
						continue;
					}
					continue;
				}
				}
				// Unknown fields create the target before they are skipped, just as in the other
				// readers.
				if (obj == null)
				{
					SocialNetworkSignInParametersMessage socialNetworkSignInParametersMessage2 = new SocialNetworkSignInParametersMessage();
					ProtoReader.NoteObject(socialNetworkSignInParametersMessage2, source);
					obj = socialNetworkSignInParametersMessage2;
				}
				source.SkipField();
			}
			// A sub-item of length zero skips the loop entirely and lands here, so an empty
			// parameters message still yields an instance.
			if (obj == null)
			{
				SocialNetworkSignInParametersMessage socialNetworkSignInParametersMessage3 = new SocialNetworkSignInParametersMessage();
				ProtoReader.NoteObject(socialNetworkSignInParametersMessage3, source);
				obj = socialNetworkSignInParametersMessage3;
			}
			return obj;
		}

		private static void Write(SocialSignInMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(SocialSignInMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(SocialSignInMessage), obj.GetType());
			}
			RequestMessage requestMessage = obj.RequestMessage;
			// One token variable serves both sub-items. Each StartSubItem is closed by its
			// EndSubItem before the next field begins, because the two sub-items follow each other
			// and do not nest.
			SubItemToken token;
			if (requestMessage != null)
			{
				// Field 1 holds the request and field 2 the login message. These are the same
				// numbers the Read overload below dispatches on.
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				token = ProtoWriter.StartSubItem(requestMessage, dest);
				GarnoLor.Write(requestMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			LoginMessage loginMessage = obj.loginMessage;
			if (loginMessage != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				token = ProtoWriter.StartSubItem(loginMessage, dest);
				GarnoLor.Write(loginMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}

		private static SocialSignInMessage Read(SocialSignInMessage obj, ProtoReader source)
		{
			int fieldNumber;
			// The reader handles fields 1 and 2, matching the Write above, and skips every other
			// field number.
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
				{
					if (obj == null)
					{
						SocialSignInMessage socialSignInMessage = new SocialSignInMessage();
						ProtoReader.NoteObject(socialSignInMessage, source);
						obj = socialSignInMessage;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					// The nested RequestMessage reader merges into obj.RequestMessage when that is
					// already set.
					RequestMessage requestMessage = GarnoLor.Read(obj.RequestMessage, source);
					ProtoReader.EndSubItem(token, source);
					RequestMessage requestMessage2 = requestMessage;
					if (requestMessage2 != null)
					{
						obj.RequestMessage = requestMessage2;
					}
					continue;
				}
				case 2:
				{
					if (obj == null)
					{
						SocialSignInMessage socialSignInMessage2 = new SocialSignInMessage();
						ProtoReader.NoteObject(socialSignInMessage2, source);
						obj = socialSignInMessage2;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					// The login message is merged in the same way as the request in field 1.
					LoginMessage loginMessage = GarnoLor.Read(obj.loginMessage, source);
					ProtoReader.EndSubItem(token, source);
					LoginMessage loginMessage2 = loginMessage;
					if (loginMessage2 != null)
					{
						obj.loginMessage = loginMessage2;
					}
					continue;
				}
				}
				// Any other field number creates the target and is then skipped.
				if (obj == null)
				{
					SocialSignInMessage socialSignInMessage3 = new SocialSignInMessage();
					ProtoReader.NoteObject(socialSignInMessage3, source);
					obj = socialSignInMessage3;
				}
				source.SkipField();
			}
			if (obj == null)
			{
				SocialSignInMessage socialSignInMessage4 = new SocialSignInMessage();
				ProtoReader.NoteObject(socialSignInMessage4, source);
				obj = socialSignInMessage4;
			}
			return obj;
		}

		private static void Write(SocialSignInResponseMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(SocialSignInResponseMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(SocialSignInResponseMessage), obj.GetType());
			}
			// socialIdsWithSocialAccount is a StringToStringDictionaryMessage. It is written
			// through its own Write overload as field 1 and omitted when null.
			StringToStringDictionaryMessage socialIdsWithSocialAccount = obj.socialIdsWithSocialAccount;
			if (socialIdsWithSocialAccount != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(socialIdsWithSocialAccount, dest);
				GarnoLor.Write(socialIdsWithSocialAccount, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}

		private static SocialSignInResponseMessage Read(SocialSignInResponseMessage obj, ProtoReader source)
		{
			int fieldNumber;
			// The reader mirrors the single-field Write above.
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
				{
					if (obj == null)
					{
						SocialSignInResponseMessage socialSignInResponseMessage = new SocialSignInResponseMessage();
						ProtoReader.NoteObject(socialSignInResponseMessage, source);
						obj = socialSignInResponseMessage;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					// Field 1 is read as a dictionary sub-item and merged into any dictionary
					// already on obj.
					StringToStringDictionaryMessage stringToStringDictionaryMessage = GarnoLor.Read(obj.socialIdsWithSocialAccount, source);
					ProtoReader.EndSubItem(token, source);
					StringToStringDictionaryMessage stringToStringDictionaryMessage2 = stringToStringDictionaryMessage;
					if (stringToStringDictionaryMessage2 != null)
					{
						obj.socialIdsWithSocialAccount = stringToStringDictionaryMessage2;
						continue;
					}
					continue;
				}
				}
				if (obj == null)
				{
					SocialSignInResponseMessage socialSignInResponseMessage2 = new SocialSignInResponseMessage();
					ProtoReader.NoteObject(socialSignInResponseMessage2, source);
					obj = socialSignInResponseMessage2;
				}
				source.SkipField();
			}
			if (obj == null)
			{
				SocialSignInResponseMessage socialSignInResponseMessage3 = new SocialSignInResponseMessage();
				ProtoReader.NoteObject(socialSignInResponseMessage3, source);
				obj = socialSignInResponseMessage3;
			}
			return obj;
		}

		private static void Write(SocialSignOutMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(SocialSignOutMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(SocialSignOutMessage), obj.GetType());
			}
			// The request goes in field 1 and the socialIds dictionary in field 2. Each is written
			// only when non-null.
			RequestMessage requestMessage = obj.RequestMessage;
			SubItemToken token;
			if (requestMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				token = ProtoWriter.StartSubItem(requestMessage, dest);
				GarnoLor.Write(requestMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			StringToStringDictionaryMessage socialIds = obj.socialIds;
			if (socialIds != null)
			{
				// Field 2 with wire type String has the header byte 0x12, that is (2 << 3) | 2.
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				token = ProtoWriter.StartSubItem(socialIds, dest);
				GarnoLor.Write(socialIds, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}

		private static SocialSignOutMessage Read(SocialSignOutMessage obj, ProtoReader source)
		{
			int fieldNumber;
			// The reader mirrors the two-field Write above.
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
				{
					if (obj == null)
					{
						SocialSignOutMessage socialSignOutMessage = new SocialSignOutMessage();
						ProtoReader.NoteObject(socialSignOutMessage, source);
						obj = socialSignOutMessage;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					RequestMessage requestMessage = GarnoLor.Read(obj.RequestMessage, source);
					ProtoReader.EndSubItem(token, source);
					RequestMessage requestMessage2 = requestMessage;
					if (requestMessage2 != null)
					{
						obj.RequestMessage = requestMessage2;
					}
					continue;
				}
				case 2:
				{
					if (obj == null)
					{
						SocialSignOutMessage socialSignOutMessage2 = new SocialSignOutMessage();
						ProtoReader.NoteObject(socialSignOutMessage2, source);
						obj = socialSignOutMessage2;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					// The socialIds dictionary is read into the existing instance when one is
					// present, so entries from a repeated field 2 end up in one dictionary.
					StringToStringDictionaryMessage stringToStringDictionaryMessage = GarnoLor.Read(obj.socialIds, source);
					ProtoReader.EndSubItem(token, source);
					StringToStringDictionaryMessage stringToStringDictionaryMessage2 = stringToStringDictionaryMessage;
					if (stringToStringDictionaryMessage2 != null)
					{
						obj.socialIds = stringToStringDictionaryMessage2;
						continue;
					}
					continue;
				}
				}
				// Unknown field numbers are skipped only after the target exists.
				if (obj == null)
				{
					SocialSignOutMessage socialSignOutMessage3 = new SocialSignOutMessage();
					ProtoReader.NoteObject(socialSignOutMessage3, source);
					obj = socialSignOutMessage3;
				}
				source.SkipField();
			}
			if (obj == null)
			{
				SocialSignOutMessage socialSignOutMessage4 = new SocialSignOutMessage();
				ProtoReader.NoteObject(socialSignOutMessage4, source);
				obj = socialSignOutMessage4;
			}
			return obj;
		}

		private static void Write(SocialSignOutResponseMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(SocialSignOutResponseMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(SocialSignOutResponseMessage), obj.GetType());
			}
			// userReloaded is written every time, even when false. For false the output is the two
			// bytes 0x08 0x00: header (1 << 3) | 0 for a varint, then a zero varint.
			bool userReloaded = obj.userReloaded;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(userReloaded, dest);
		}

		private static SocialSignOutResponseMessage Read(SocialSignOutResponseMessage obj, ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
				{
					if (obj == null)
					{
						SocialSignOutResponseMessage socialSignOutResponseMessage = new SocialSignOutResponseMessage();
						ProtoReader.NoteObject(socialSignOutResponseMessage, source);
						obj = socialSignOutResponseMessage;
					}
					// Field 1 is a varint boolean. A repeat overwrites the earlier value.
					bool flag = source.ReadBoolean();
					obj.userReloaded = flag;
					continue;
				}
				}
				if (obj == null)
				{
					SocialSignOutResponseMessage socialSignOutResponseMessage2 = new SocialSignOutResponseMessage();
					ProtoReader.NoteObject(socialSignOutResponseMessage2, source);
					obj = socialSignOutResponseMessage2;
				}
				source.SkipField();
			}
			// An empty response reads as a new instance, which leaves userReloaded at its default.
			if (obj == null)
			{
				SocialSignOutResponseMessage socialSignOutResponseMessage3 = new SocialSignOutResponseMessage();
				ProtoReader.NoteObject(socialSignOutResponseMessage3, source);
				obj = socialSignOutResponseMessage3;
			}
			return obj;
		}

		private static void Write(SocialUserProfileRequestMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(SocialUserProfileRequestMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(SocialUserProfileRequestMessage), obj.GetType());
			}
			// The layout matches the sign-out request: the request in field 1 and socialIds in
			// field 2, both optional.
			RequestMessage requestMessage = obj.RequestMessage;
			SubItemToken token;
			if (requestMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				token = ProtoWriter.StartSubItem(requestMessage, dest);
				GarnoLor.Write(requestMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			StringToStringDictionaryMessage socialIds = obj.socialIds;
			if (socialIds != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				token = ProtoWriter.StartSubItem(socialIds, dest);
				GarnoLor.Write(socialIds, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}

		private static SocialUserProfileRequestMessage Read(SocialUserProfileRequestMessage obj, ProtoReader source)
		{
			int fieldNumber;
			// The reader handles fields 1 and 2 and skips all others, just like the sign-out
			// request reader.
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
				{
					if (obj == null)
					{
						SocialUserProfileRequestMessage socialUserProfileRequestMessage = new SocialUserProfileRequestMessage();
						ProtoReader.NoteObject(socialUserProfileRequestMessage, source);
						obj = socialUserProfileRequestMessage;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					RequestMessage requestMessage = GarnoLor.Read(obj.RequestMessage, source);
					ProtoReader.EndSubItem(token, source);
					RequestMessage requestMessage2 = requestMessage;
					if (requestMessage2 != null)
					{
						obj.RequestMessage = requestMessage2;
					}
					continue;
				}
				case 2:
				{
					if (obj == null)
					{
						SocialUserProfileRequestMessage socialUserProfileRequestMessage2 = new SocialUserProfileRequestMessage();
						ProtoReader.NoteObject(socialUserProfileRequestMessage2, source);
						obj = socialUserProfileRequestMessage2;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					// The socialIds dictionary is merged into any existing value instead of
					// replaced.
					StringToStringDictionaryMessage stringToStringDictionaryMessage = GarnoLor.Read(obj.socialIds, source);
					ProtoReader.EndSubItem(token, source);
					StringToStringDictionaryMessage stringToStringDictionaryMessage2 = stringToStringDictionaryMessage;
					if (stringToStringDictionaryMessage2 != null)
					{
						obj.socialIds = stringToStringDictionaryMessage2;
						continue;
					}
					continue;
				}
				}
				if (obj == null)
				{
					SocialUserProfileRequestMessage socialUserProfileRequestMessage3 = new SocialUserProfileRequestMessage();
					ProtoReader.NoteObject(socialUserProfileRequestMessage3, source);
					obj = socialUserProfileRequestMessage3;
				}
				source.SkipField();
			}
			if (obj == null)
			{
				SocialUserProfileRequestMessage socialUserProfileRequestMessage4 = new SocialUserProfileRequestMessage();
				ProtoReader.NoteObject(socialUserProfileRequestMessage4, source);
				obj = socialUserProfileRequestMessage4;
			}
			return obj;
		}

		private static void Write(SocialUserProfileResponseMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(SocialUserProfileResponseMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(SocialUserProfileResponseMessage), obj.GetType());
			}
			// autoSelect is written before the optional profile and is never omitted, so the
			// encoding is at least two bytes long even when the profile is null.
			bool autoSelect = obj.autoSelect;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(autoSelect, dest);
			// socialUserProfile is a SelfDescribingProtobufMessage nested as field 2. It is
			// omitted when null.
			SelfDescribingProtobufMessage socialUserProfile = obj.socialUserProfile;
			if (socialUserProfile != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(socialUserProfile, dest);
				GarnoLor.Write(socialUserProfile, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}

		private static SocialUserProfileResponseMessage Read(SocialUserProfileResponseMessage obj, ProtoReader source)
		{
			int fieldNumber;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
				{
					if (obj == null)
					{
						SocialUserProfileResponseMessage socialUserProfileResponseMessage = new SocialUserProfileResponseMessage();
						ProtoReader.NoteObject(socialUserProfileResponseMessage, source);
						obj = socialUserProfileResponseMessage;
					}
					// Field 1 sets autoSelect directly. Unlike the nested fields, there is nothing
					// to merge.
					bool flag = source.ReadBoolean();
					obj.autoSelect = flag;
					continue;
				}
				case 2:
				{
					if (obj == null)
					{
						SocialUserProfileResponseMessage socialUserProfileResponseMessage2 = new SocialUserProfileResponseMessage();
						ProtoReader.NoteObject(socialUserProfileResponseMessage2, source);
						obj = socialUserProfileResponseMessage2;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					// The profile sub-item is read into the existing SelfDescribingProtobufMessage
					// when one is present.
					SelfDescribingProtobufMessage selfDescribingProtobufMessage = GarnoLor.Read(obj.socialUserProfile, source);
					ProtoReader.EndSubItem(token, source);
					SelfDescribingProtobufMessage selfDescribingProtobufMessage2 = selfDescribingProtobufMessage;
					if (selfDescribingProtobufMessage2 != null)
					{
						obj.socialUserProfile = selfDescribingProtobufMessage2;
						continue;
					}
					continue;
				}
				}
				if (obj == null)
				{
					SocialUserProfileResponseMessage socialUserProfileResponseMessage3 = new SocialUserProfileResponseMessage();
					ProtoReader.NoteObject(socialUserProfileResponseMessage3, source);
					obj = socialUserProfileResponseMessage3;
				}
				source.SkipField();
			}
			// With no fields at all the result is a new instance, in which autoSelect holds its
			// default value.
			if (obj == null)
			{
				SocialUserProfileResponseMessage socialUserProfileResponseMessage4 = new SocialUserProfileResponseMessage();
				ProtoReader.NoteObject(socialUserProfileResponseMessage4, source);
				obj = socialUserProfileResponseMessage4;
			}
			return obj;
		}

		private static void Write(SoundSettingsChangeEventMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(SoundSettingsChangeEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(SoundSettingsChangeEventMessage), obj.GetType());
			}
			// The change-event header goes in field 1 and the sound settings in field 2. Each is
			// written only when non-null, and a null leaves its field off the wire.
			ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
			SubItemToken token;
			if (changeEventMessage != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				token = ProtoWriter.StartSubItem(changeEventMessage, dest);
				GarnoLor.Write(changeEventMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
			SoundSettingsMessage settingsMessage = obj.settingsMessage;
			if (settingsMessage != null)
			{
				// The nested SoundSettingsMessage is written by the Write overload that closes
				// this class, inside its own length-delimited sub-item.
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				token = ProtoWriter.StartSubItem(settingsMessage, dest);
				GarnoLor.Write(settingsMessage, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}

		private static SoundSettingsChangeEventMessage Read(SoundSettingsChangeEventMessage obj, ProtoReader source)
		{
			int fieldNumber;
			// The reader handles fields 1 and 2, matching the Write above.
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch (fieldNumber)
				{
				case 1:
				{
					if (obj == null)
					{
						SoundSettingsChangeEventMessage soundSettingsChangeEventMessage = new SoundSettingsChangeEventMessage();
						ProtoReader.NoteObject(soundSettingsChangeEventMessage, source);
						obj = soundSettingsChangeEventMessage;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					// The ChangeEventMessage in field 1 is merged into obj.ChangeEventMessage when
					// that is already set.
					ChangeEventMessage changeEventMessage = GarnoLor.Read(obj.ChangeEventMessage, source);
					ProtoReader.EndSubItem(token, source);
					ChangeEventMessage changeEventMessage2 = changeEventMessage;
					if (changeEventMessage2 != null)
					{
						obj.ChangeEventMessage = changeEventMessage2;
					}
					continue;
				}
				case 2:
				{
					if (obj == null)
					{
						SoundSettingsChangeEventMessage soundSettingsChangeEventMessage2 = new SoundSettingsChangeEventMessage();
						ProtoReader.NoteObject(soundSettingsChangeEventMessage2, source);
						obj = soundSettingsChangeEventMessage2;
					}
					SubItemToken token = ProtoReader.StartSubItem(source);
					// The settings sub-item merges into obj.settingsMessage, so a later field 2
					// can update flags already read.
					SoundSettingsMessage soundSettingsMessage = GarnoLor.Read(obj.settingsMessage, source);
					ProtoReader.EndSubItem(token, source);
					SoundSettingsMessage soundSettingsMessage2 = soundSettingsMessage;
					if (soundSettingsMessage2 != null)
					{
						obj.settingsMessage = soundSettingsMessage2;
						continue;
					}
					continue;
				}
				}
				// Unknown field numbers create the target and are then skipped.
				if (obj == null)
				{
					SoundSettingsChangeEventMessage soundSettingsChangeEventMessage3 = new SoundSettingsChangeEventMessage();
					ProtoReader.NoteObject(soundSettingsChangeEventMessage3, source);
					obj = soundSettingsChangeEventMessage3;
				}
				source.SkipField();
			}
			if (obj == null)
			{
				SoundSettingsChangeEventMessage soundSettingsChangeEventMessage4 = new SoundSettingsChangeEventMessage();
				ProtoReader.NoteObject(soundSettingsChangeEventMessage4, source);
				obj = soundSettingsChangeEventMessage4;
			}
			return obj;
		}

		private static void Write(SoundSettingsMessage obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(SoundSettingsMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(SoundSettingsMessage), obj.GetType());
			}
			// Both flags are written every time, so the encoding is always four bytes. With music
			// on and effects off it is 0x08 0x01 0x10 0x00, where the second header is (2 << 3) |
			// 0 = 0x10.
			bool isMusicSoundEnabled = obj.isMusicSoundEnabled;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(isMusicSoundEnabled, dest);
			bool isEffectsSoundEnabled = obj.isEffectsSoundEnabled;
			// The effects flag follows the music flag as field 2, in field-number order.
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(isEffectsSoundEnabled, dest);
		}
	}
}
