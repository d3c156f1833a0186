/*
 * Serializes and deserializes a set of social-request, app-version and asset message classes to
 * the protobuf wire format, using protobuf-net's ProtoWriter and ProtoReader, as static overloads
 * on the partial TypeModel GarnoLor. Each Write overload checks the exact runtime type, then emits
 * fields in ascending field-number order, descending into nested messages through the overload for
 * the nested type inside a length-prefixed sub-item. Each Read overload loops over field headers,
 * creates its target lazily on the first field, merges nested messages into any instance already
 * present and skips unknown numbers. The nesting runs from the user-info message through four
 * group messages, each holding an info message with limits and history. A call on the outer type
 * therefore fans out through these overloads, all sharing one writer or reader.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using Belsavel.Core.API;
using Belsavel.Core.Protobuf;
using Belsavel.Social;
namespace Belsavel.Core.Protobuf
{
	public sealed partial class GarnoLor : TypeModel
	{

// Serializers
private static void Write(Belsavel.Social.AppRequestHistoryMessage message, ProtoWriter writer)
{
// Only the exact class is accepted. A subclass instance has its runtime type handed to
// ThrowUnexpectedSubtype, because the fields written below are those of this exact class alone.
if ((object)message.GetType() != (object)typeof(Belsavel.Social.AppRequestHistoryMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Social.AppRequestHistoryMessage), message.GetType());
{
// Scalar fields are written with no default-value check, so numOfRequests = 0 still costs a header
// byte and a one-byte varint. A negative int32 is sign-extended to a ten-byte varint, as the
// protobuf format requires.
int numOfRequests = message.numOfRequests;
ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
ProtoWriter.WriteInt32((int)numOfRequests, writer);
// The timestamp goes out as a signed 64-bit varint, and ReadInt64 in the matching Read overload
// reverses it.
long latestTimestamp = message.latestTimestamp;
ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
ProtoWriter.WriteInt64((long)latestTimestamp, writer);
}
}

/// <summary>
/// Writes accountInfo and then itemInfoMap, each as a nested length-prefixed message and only when
/// it is set.
/// </summary>
private static void Write(Belsavel.Social.AppRequestInfoGroupMessage message, ProtoWriter writer)
{
if ((object)message.GetType() != (object)typeof(Belsavel.Social.AppRequestInfoGroupMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Social.AppRequestInfoGroupMessage), message.GetType());
// One token variable serves both nested fields. This works because each StartSubItem is closed by
// its EndSubItem before the next field begins, so sub-items never overlap.
SubItemToken token;
{
Belsavel.Social.AppRequestInfoMessage accountInfo = message.accountInfo;
// A null nested message writes nothing, not even the header, so the reader leaves the
// corresponding member as it was.
if(accountInfo!=null)
{
ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
// StartSubItem and EndSubItem bracket the nested output so the writer can put the byte length
// ahead of it, as the length-delimited String wire type requires. The recursive Write between them
// must use this same writer.
token = ProtoWriter.StartSubItem(accountInfo, writer);
Write(accountInfo, writer);
ProtoWriter.EndSubItem(token, writer);
}
}
{
Belsavel.Social.AppRequestInfoDictionaryMessage itemInfoMap = message.itemInfoMap;
if(itemInfoMap!=null)
{
ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
token = ProtoWriter.StartSubItem(itemInfoMap, writer);
// Overload resolution on the static type picks the dictionary overload, so this field's encoding
// is whatever that overload writes.
Write(itemInfoMap, writer);
ProtoWriter.EndSubItem(token, writer);
}
}
}

private static void Write(Belsavel.Social.AppRequestInfoMessage message, ProtoWriter writer)
{
if ((object)message.GetType() != (object)typeof(Belsavel.Social.AppRequestInfoMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Social.AppRequestInfoMessage), message.GetType());
SubItemToken token;
{
Belsavel.Social.AppRequestLimitMessage limits = message.limits;
if(limits!=null)
{
// Field numbers here (1 for limits, 2 for history) must match the case labels in the
// AppRequestInfoMessage Read overload, or values land in the wrong member or are skipped.
ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
token = ProtoWriter.StartSubItem(limits, writer);
Write(limits, writer);
ProtoWriter.EndSubItem(token, writer);
}
}
{
Belsavel.Social.AppRequestHistoryMessage history = message.history;
if(history!=null)
{
ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
token = ProtoWriter.StartSubItem(history, writer);
Write(history, writer);
ProtoWriter.EndSubItem(token, writer);
}
}
}

private static void Write(Belsavel.Social.AppRequestLimitMessage message, ProtoWriter writer)
{
if ((object)message.GetType() != (object)typeof(Belsavel.Social.AppRequestLimitMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Social.AppRequestLimitMessage), message.GetType());
{
// All three limits are plain int32 varints written unconditionally. For example, cooldown = 300
// encodes as header 0x10 followed by the two varint bytes 0xAC 0x02.
int maxLimit = message.maxLimit;
ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
ProtoWriter.WriteInt32((int)maxLimit, writer);
int cooldown = message.cooldown;
ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
ProtoWriter.WriteInt32((int)cooldown, writer);
int timeFrame = message.timeFrame;
ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
ProtoWriter.WriteInt32((int)timeFrame, writer);
}
}

private static void Write(Belsavel.Social.AppRequestUserInfoMessage message, ProtoWriter writer)
{
if ((object)message.GetType() != (object)typeof(Belsavel.Social.AppRequestUserInfoMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Social.AppRequestUserInfoMessage), message.GetType());
SubItemToken token;
{
// The four group fields share one nested type and differ only by field number 1 to 4. Swapping
// numbers here without changing the Read side would silently exchange gift and help data.
Belsavel.Social.AppRequestInfoGroupMessage giftSendInfo = message.giftSendInfo;
if(giftSendInfo!=null)
{
ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
token = ProtoWriter.StartSubItem(giftSendInfo, writer);
Write(giftSendInfo, writer);
ProtoWriter.EndSubItem(token, writer);
}
}
{
Belsavel.Social.AppRequestInfoGroupMessage giftAcceptInfo = message.giftAcceptInfo;
if(giftAcceptInfo!=null)
{
ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
token = ProtoWriter.StartSubItem(giftAcceptInfo, writer);
Write(giftAcceptInfo, writer);
ProtoWriter.EndSubItem(token, writer);
}
}
{
Belsavel.Social.AppRequestInfoGroupMessage askForHelpAcceptInfo = message.askForHelpAcceptInfo;
if(askForHelpAcceptInfo!=null)
{
ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
token = ProtoWriter.StartSubItem(askForHelpAcceptInfo, writer);
Write(askForHelpAcceptInfo, writer);
ProtoWriter.EndSubItem(token, writer);
}
}
{
Belsavel.Social.AppRequestInfoGroupMessage askForHelpSendInfo = message.askForHelpSendInfo;
if(askForHelpSendInfo!=null)
{
ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
token = ProtoWriter.StartSubItem(askForHelpSendInfo, writer);
Write(askForHelpSendInfo, writer);
ProtoWriter.EndSubItem(token, writer);
}
}
}

private static void Write(Belsavel.Core.AppVersionsMessage message, ProtoWriter writer)
{
if ((object)message.GetType() != (object)typeof(Belsavel.Core.AppVersionsMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Core.AppVersionsMessage), message.GetType());
SubItemToken token;
{
// The feature-support dictionary is the only field. A null dictionary leaves this message's output
// empty, which the reader turns back into a fresh instance.
StringToBoolDictionaryMessage featureSupport = message.featureSupport;
if(featureSupport!=null)
{
ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
token = ProtoWriter.StartSubItem(featureSupport, writer);
Write(featureSupport, writer);
ProtoWriter.EndSubItem(token, writer);
}
}
}

private static void Write(Belsavel.Core.AssetLODDeviceTierCacheMessage message, ProtoWriter writer)
{
if ((object)message.GetType() != (object)typeof(Belsavel.Core.AssetLODDeviceTierCacheMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Core.AssetLODDeviceTierCacheMessage), message.GetType());
{
string deviceTierIdentifier = message.deviceTierIdentifier;
// The string is written only when non-null. An empty string is still written, as a header plus a
// zero length byte.
if(deviceTierIdentifier != null)
{
ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
ProtoWriter.WriteString((string)deviceTierIdentifier, writer);
}
}
{
// useLodAssets is always written, false included, as a one-byte varint 0 or 1.
bool useLodAssets = message.useLodAssets;
ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
ProtoWriter.WriteBoolean((bool)useLodAssets, writer);
}
}

private static void Write(Belsavel.Core.AssetMetaInfoMessage message, ProtoWriter writer)
{
if ((object)message.GetType() != (object)typeof(Belsavel.Core.AssetMetaInfoMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Core.AssetMetaInfoMessage), message.GetType());
{
// The four string fields and md5 each go out only when non-null, in field order 1 to 5.
string assetName = message.assetName;
if(assetName != null)
{
ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
ProtoWriter.WriteString((string)assetName, writer);
}
}
{
string assetPath = message.assetPath;
if(assetPath != null)
{
ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
ProtoWriter.WriteString((string)assetPath, writer);
}
}
{
string bundleName = message.bundleName;
if(bundleName != null)
{
ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
ProtoWriter.WriteString((string)bundleName, writer);
}
}
{
string bundleLocation = message.bundleLocation;
if(bundleLocation != null)
{
ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
ProtoWriter.WriteString((string)bundleLocation, writer);
}
}
{
// md5 is written as raw length-delimited bytes, so a 16-byte array costs a header, a length byte
// of 16 and the 16 bytes themselves.
byte[] md5 = message.md5;
if(md5!=null)
{
ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
ProtoWriter.WriteBytes((byte[])md5, writer);
}
}
}

// Deserializers
private static Belsavel.Core.API.ApplyChangesMessage Read(Belsavel.Core.API.ApplyChangesMessage message, ProtoReader reader)
{
// Reads field headers until ReadFieldHeader returns zero, which marks the end of the enclosing
// sub-item or of the stream. Any number other than 1 falls to the default branch.
int fieldNumber;
while ((fieldNumber = reader.ReadFieldHeader()) > 0)
{
SubItemToken token;
switch (fieldNumber)
{
case 1: {
// The target is created only when the first field arrives and the caller passed null. NoteObject
// registers the new instance with the reader before any nested read starts.
if ((object)message == null)
{
Belsavel.Core.API.ApplyChangesMessage created = new Belsavel.Core.API.ApplyChangesMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
// The existing RequestMessage is handed to the nested Read so that a repeated field 1 merges into
// the same object instead of replacing it.
Belsavel.Core.API.RequestMessage existing = message.RequestMessage;
// StartSubItem limits the reader to the length-delimited payload so the nested loop stops at its
// end. EndSubItem must follow to restore the outer limit and position.
token = ProtoReader.StartSubItem(reader);
Belsavel.Core.API.RequestMessage result = Read(existing, reader);
ProtoReader.EndSubItem(token, reader);
Belsavel.Core.API.RequestMessage value = result;
// A null result keeps whatever the member held before.
if ((object)value != null)
{
message.RequestMessage = value;
}
break;

}
default: {
if ((object)message == null)
{
Belsavel.Core.API.ApplyChangesMessage created = new Belsavel.Core.API.ApplyChangesMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
// Unknown field numbers are consumed and discarded so their payload does not derail the loop or
// break the read.
reader.SkipField();
break;

}
}
}
// An empty payload never enters the loop, so this creates the default instance; as a result the
// method never returns null.
if ((object)message == null)
{
Belsavel.Core.API.ApplyChangesMessage created = new Belsavel.Core.API.ApplyChangesMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
return message;
}

private static Belsavel.Social.AppRequestHistoryMessage Read(Belsavel.Social.AppRequestHistoryMessage message, ProtoReader reader)
{
int fieldNumber;
while ((fieldNumber = reader.ReadFieldHeader()) > 0)
{
switch (fieldNumber)
{
case 1: {
if ((object)message == null)
{
Belsavel.Social.AppRequestHistoryMessage created = new Belsavel.Social.AppRequestHistoryMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
// Each occurrence overwrites the previous value. If field 1 appears twice, say 3 then 5,
// numOfRequests ends as 5.
int value = reader.ReadInt32();
message.numOfRequests = value;
break;

}
case 2: {
if ((object)message == null)
{
Belsavel.Social.AppRequestHistoryMessage created = new Belsavel.Social.AppRequestHistoryMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
long value = reader.ReadInt64();
message.latestTimestamp = value;
break;

}
default: {
if ((object)message == null)
{
Belsavel.Social.AppRequestHistoryMessage created = new Belsavel.Social.AppRequestHistoryMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
reader.SkipField();
break;

}
}
}
// With no fields present, both numbers stay at whatever the constructor sets.
if ((object)message == null)
{
Belsavel.Social.AppRequestHistoryMessage created = new Belsavel.Social.AppRequestHistoryMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
return message;
}

private static Belsavel.Social.AppRequestInfoMessage Read(Belsavel.Social.AppRequestInfoMessage message, ProtoReader reader)
{
int fieldNumber;
while ((fieldNumber = reader.ReadFieldHeader()) > 0)
{
SubItemToken token;
switch (fieldNumber)
{
case 1: {
if ((object)message == null)
{
Belsavel.Social.AppRequestInfoMessage created = new Belsavel.Social.AppRequestInfoMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
// Limits and history are merged into existing instances. Their own Read overloads always return an
// instance, so the null check below never discards what was read.
Belsavel.Social.AppRequestLimitMessage existing = message.limits;
token = ProtoReader.StartSubItem(reader);
Belsavel.Social.AppRequestLimitMessage result = Read(existing, reader);
ProtoReader.EndSubItem(token, reader);
Belsavel.Social.AppRequestLimitMessage value = result;
if ((object)value != null)
{
message.limits = value;
}
break;

}
case 2: {
if ((object)message == null)
{
Belsavel.Social.AppRequestInfoMessage created = new Belsavel.Social.AppRequestInfoMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
Belsavel.Social.AppRequestHistoryMessage existing = message.history;
token = ProtoReader.StartSubItem(reader);
Belsavel.Social.AppRequestHistoryMessage result = Read(existing, reader);
ProtoReader.EndSubItem(token, reader);
Belsavel.Social.AppRequestHistoryMessage value = result;
if ((object)value != null)
{
message.history = value;
}
break;

}
default: {
if ((object)message == null)
{
Belsavel.Social.AppRequestInfoMessage created = new Belsavel.Social.AppRequestInfoMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
reader.SkipField();
break;

}
}
}
if ((object)message == null)
{
Belsavel.Social.AppRequestInfoMessage created = new Belsavel.Social.AppRequestInfoMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
return message;
}

private static Belsavel.Social.AppRequestInfoGroupMessage Read(Belsavel.Social.AppRequestInfoGroupMessage message, ProtoReader reader)
{
int fieldNumber;
while ((fieldNumber = reader.ReadFieldHeader()) > 0)
{
SubItemToken token;
switch (fieldNumber)
{
case 1: {
if ((object)message == null)
{
Belsavel.Social.AppRequestInfoGroupMessage created = new Belsavel.Social.AppRequestInfoGroupMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
Belsavel.Social.AppRequestInfoMessage existing = message.accountInfo;
token = ProtoReader.StartSubItem(reader);
Belsavel.Social.AppRequestInfoMessage result = Read(existing, reader);
ProtoReader.EndSubItem(token, reader);
Belsavel.Social.AppRequestInfoMessage value = result;
if ((object)value != null)
{
message.accountInfo = value;
}
break;

}
case 2: {
if ((object)message == null)
{
Belsavel.Social.AppRequestInfoGroupMessage created = new Belsavel.Social.AppRequestInfoGroupMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
// itemInfoMap is read by the dictionary overload, and its result replaces the member only when
// non-null.
Belsavel.Social.AppRequestInfoDictionaryMessage existing = message.itemInfoMap;
token = ProtoReader.StartSubItem(reader);
Belsavel.Social.AppRequestInfoDictionaryMessage result = Read(existing, reader);
ProtoReader.EndSubItem(token, reader);
Belsavel.Social.AppRequestInfoDictionaryMessage value = result;
if ((object)value != null)
{
message.itemInfoMap = value;
}
break;

}
default: {
if ((object)message == null)
{
Belsavel.Social.AppRequestInfoGroupMessage created = new Belsavel.Social.AppRequestInfoGroupMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
reader.SkipField();
break;

}
}
}
if ((object)message == null)
{
Belsavel.Social.AppRequestInfoGroupMessage created = new Belsavel.Social.AppRequestInfoGroupMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
return message;
}

private static Belsavel.Social.AppRequestLimitMessage Read(Belsavel.Social.AppRequestLimitMessage message, ProtoReader reader)
{
int fieldNumber;
while ((fieldNumber = reader.ReadFieldHeader()) > 0)
{
switch (fieldNumber)
{
case 1: {
if ((object)message == null)
{
Belsavel.Social.AppRequestLimitMessage created = new Belsavel.Social.AppRequestLimitMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
int value = reader.ReadInt32();
message.maxLimit = value;
break;

}
case 2: {
if ((object)message == null)
{
Belsavel.Social.AppRequestLimitMessage created = new Belsavel.Social.AppRequestLimitMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
int value = reader.ReadInt32();
message.cooldown = value;
break;

}
case 3: {
if ((object)message == null)
{
Belsavel.Social.AppRequestLimitMessage created = new Belsavel.Social.AppRequestLimitMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
// timeFrame is field 3, matching the third header written by the Write overload for this type.
int value = reader.ReadInt32();
message.timeFrame = value;
break;

}
default: {
if ((object)message == null)
{
Belsavel.Social.AppRequestLimitMessage created = new Belsavel.Social.AppRequestLimitMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
reader.SkipField();
break;

}
}
}
if ((object)message == null)
{
Belsavel.Social.AppRequestLimitMessage created = new Belsavel.Social.AppRequestLimitMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
return message;
}

private static Belsavel.Social.AppRequestUserInfoMessage Read(Belsavel.Social.AppRequestUserInfoMessage message, ProtoReader reader)
{
int fieldNumber;
while ((fieldNumber = reader.ReadFieldHeader()) > 0)
{
SubItemToken token;
switch (fieldNumber)
{
case 1: {
if ((object)message == null)
{
Belsavel.Social.AppRequestUserInfoMessage created = new Belsavel.Social.AppRequestUserInfoMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
// Each of the four group fields follows the same merge pattern. A partial update carrying only
// field 2, for example, leaves giftSendInfo and both help groups untouched on a reused instance.
Belsavel.Social.AppRequestInfoGroupMessage existing = message.giftSendInfo;
token = ProtoReader.StartSubItem(reader);
Belsavel.Social.AppRequestInfoGroupMessage result = Read(existing, reader);
ProtoReader.EndSubItem(token, reader);
Belsavel.Social.AppRequestInfoGroupMessage value = result;
if ((object)value != null)
{
message.giftSendInfo = value;
}
break;

}
case 2: {
if ((object)message == null)
{
Belsavel.Social.AppRequestUserInfoMessage created = new Belsavel.Social.AppRequestUserInfoMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
Belsavel.Social.AppRequestInfoGroupMessage existing = message.giftAcceptInfo;
token = ProtoReader.StartSubItem(reader);
Belsavel.Social.AppRequestInfoGroupMessage result = Read(existing, reader);
ProtoReader.EndSubItem(token, reader);
Belsavel.Social.AppRequestInfoGroupMessage value = result;
if ((object)value != null)
{
message.giftAcceptInfo = value;
}
break;

}
case 3: {
if ((object)message == null)
{
Belsavel.Social.AppRequestUserInfoMessage created = new Belsavel.Social.AppRequestUserInfoMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
Belsavel.Social.AppRequestInfoGroupMessage existing = message.askForHelpAcceptInfo;
token = ProtoReader.StartSubItem(reader);
Belsavel.Social.AppRequestInfoGroupMessage result = Read(existing, reader);
ProtoReader.EndSubItem(token, reader);
Belsavel.Social.AppRequestInfoGroupMessage value = result;
if ((object)value != null)
{
message.askForHelpAcceptInfo = value;
}
break;

}
case 4: {
if ((object)message == null)
{
Belsavel.Social.AppRequestUserInfoMessage created = new Belsavel.Social.AppRequestUserInfoMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
Belsavel.Social.AppRequestInfoGroupMessage existing = message.askForHelpSendInfo;
token = ProtoReader.StartSubItem(reader);
Belsavel.Social.AppRequestInfoGroupMessage result = Read(existing, reader);
ProtoReader.EndSubItem(token, reader);
Belsavel.Social.AppRequestInfoGroupMessage value = result;
if ((object)value != null)
{
message.askForHelpSendInfo = value;
}
break;

}
default: {
if ((object)message == null)
{
Belsavel.Social.AppRequestUserInfoMessage created = new Belsavel.Social.AppRequestUserInfoMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
reader.SkipField();
break;

}
}
}
if ((object)message == null)
{
Belsavel.Social.AppRequestUserInfoMessage created = new Belsavel.Social.AppRequestUserInfoMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
return message;
}

private static Belsavel.Core.AppVersionsMessage Read(Belsavel.Core.AppVersionsMessage message, ProtoReader reader)
{
int fieldNumber;
while ((fieldNumber = reader.ReadFieldHeader()) > 0)
{
SubItemToken token;
switch (fieldNumber)
{
case 1: {
if ((object)message == null)
{
Belsavel.Core.AppVersionsMessage created = new Belsavel.Core.AppVersionsMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
// featureSupport is merged through the dictionary overload, so entries read into an existing
// dictionary follow that overload's rules.
StringToBoolDictionaryMessage existing = message.featureSupport;
token = ProtoReader.StartSubItem(reader);
StringToBoolDictionaryMessage result = Read(existing, reader);
ProtoReader.EndSubItem(token, reader);
StringToBoolDictionaryMessage value = result;
if ((object)value != null)
{
message.featureSupport = value;
}
break;

}
default: {
if ((object)message == null)
{
Belsavel.Core.AppVersionsMessage created = new Belsavel.Core.AppVersionsMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
reader.SkipField();
break;

}
}
}
if ((object)message == null)
{
Belsavel.Core.AppVersionsMessage created = new Belsavel.Core.AppVersionsMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
return message;
}

private static Belsavel.Core.AssetLODDeviceTierCacheMessage Read(Belsavel.Core.AssetLODDeviceTierCacheMessage message, ProtoReader reader)
{
int fieldNumber;
while ((fieldNumber = reader.ReadFieldHeader()) > 0)
{
switch (fieldNumber)
{
case 1: {
if ((object)message == null)
{
Belsavel.Core.AssetLODDeviceTierCacheMessage created = new Belsavel.Core.AssetLODDeviceTierCacheMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
// A null string result leaves deviceTierIdentifier as it was, while an empty string replaces it.
string text = reader.ReadString();
if ((object)text != null)
{
message.deviceTierIdentifier = text;
}
break;

}
case 2: {
if ((object)message == null)
{
Belsavel.Core.AssetLODDeviceTierCacheMessage created = new Belsavel.Core.AssetLODDeviceTierCacheMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
// useLodAssets keeps its current value unless field 2 is present.
bool flag = reader.ReadBoolean();
message.useLodAssets = flag;
break;

}
default: {
if ((object)message == null)
{
Belsavel.Core.AssetLODDeviceTierCacheMessage created = new Belsavel.Core.AssetLODDeviceTierCacheMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
reader.SkipField();
break;

}
}
}
if ((object)message == null)
{
Belsavel.Core.AssetLODDeviceTierCacheMessage created = new Belsavel.Core.AssetLODDeviceTierCacheMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
return message;
}

private static Belsavel.Core.AssetMetaInfoMessage Read(Belsavel.Core.AssetMetaInfoMessage message, ProtoReader reader)
{
int fieldNumber;
while ((fieldNumber = reader.ReadFieldHeader()) > 0)
{
switch (fieldNumber)
{
case 1: {
if ((object)message == null)
{
Belsavel.Core.AssetMetaInfoMessage created = new Belsavel.Core.AssetMetaInfoMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
// String fields 1 to 4 each overwrite their member when present, with the last occurrence winning.
string value = reader.ReadString();
if ((object)value != null)
{
message.assetName = value;
}
break;

}
case 2: {
if ((object)message == null)
{
Belsavel.Core.AssetMetaInfoMessage created = new Belsavel.Core.AssetMetaInfoMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
string value = reader.ReadString();
if ((object)value != null)
{
message.assetPath = value;
}
break;

}
case 3: {
if ((object)message == null)
{
Belsavel.Core.AssetMetaInfoMessage created = new Belsavel.Core.AssetMetaInfoMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
string value = reader.ReadString();
if ((object)value != null)
{
message.bundleName = value;
}
break;

}
case 4: {
if ((object)message == null)
{
Belsavel.Core.AssetMetaInfoMessage created = new Belsavel.Core.AssetMetaInfoMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
string value = reader.ReadString();
if ((object)value != null)
{
message.bundleLocation = value;
}
break;

}
case 5: {
if ((object)message == null)
{
Belsavel.Core.AssetMetaInfoMessage created = new Belsavel.Core.AssetMetaInfoMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
// AppendBytes is handed the current md5 array, so a second field-5 entry is appended rather than
// replacing it. A 16-byte entry followed by another 16-byte entry leaves md5 at 32 bytes. When md5
// starts as null, it holds just the bytes read.
byte[] value = ProtoReader.AppendBytes(message.md5, reader);
if ((object)value != null)
{
message.md5 = value;
}
break;

}
default: {
if ((object)message == null)
{
Belsavel.Core.AssetMetaInfoMessage created = new Belsavel.Core.AssetMetaInfoMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
reader.SkipField();
break;

}
}
}
// A message with no fields comes back as a new instance whose strings and md5 are left as the
// constructor sets them.
if ((object)message == null)
{
Belsavel.Core.AssetMetaInfoMessage created = new Belsavel.Core.AssetMetaInfoMessage();
ProtoReader.NoteObject(created, reader);
message = created;
}
return message;
}
	}
}
