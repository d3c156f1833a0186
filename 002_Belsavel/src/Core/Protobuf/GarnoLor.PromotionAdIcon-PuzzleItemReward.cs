/*
 * Serializes promotion-ad messages, an editor FBX-data container, a puzzle hint-toggle event and a
 * puzzle item reward to and from the protobuf wire format, using protobuf-net's ProtoReader and
 * ProtoWriter. Each Write overload first rejects subclasses, then emits each field as a header
 * (field number plus wire type) followed by its value. Each Read overload loops over incoming
 * headers, creates its instance on the first field (or at the end for an empty message), and skips
 * unknown field numbers. Nested messages are bracketed by StartSubItem/EndSubItem around a
 * recursive Read or Write overload picked by static type. Repeated fields are read as runs of the
 * same header and appended after existing contents.
 */
using Belsavel.Ads;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Editor;
using Belsavel.Puzzle;

namespace Belsavel.Core.Protobuf {
	public sealed partial class GarnoLor : global::ProtoBuf.Meta.TypeModel
	{
		/// <summary>
		/// Reads an icon message into `obj`, creating it if it is null. Repeated items are
		/// accumulated with the append rule described below.
		/// </summary>
		private static Belsavel.Ads.PromotionAdIconMessage Read(Belsavel.Ads.PromotionAdIconMessage obj, global::ProtoBuf.ProtoReader source)
		{
			// Holds the current field number. ReadFieldHeader returns zero or less at the end of
			// the current sub-item or stream, which ends the loop.
			int i;
			while((i = source.ReadFieldHeader()) > 0)
			{
				switch(i)
				{
					case 1:
						// Creation is lazy and repeated in every case, so whichever field arrives
						// first creates the object. NoteObject registers the new instance with the
						// reader before any of its fields are filled.
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdIconMessage _object = new Belsavel.Ads.PromotionAdIconMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object, source);
							obj = _object;
						}
						// The existing array is kept so that items from this run are appended
						// after it rather than replacing it.
						Belsavel.Ads.PromotionAdIconItemMessage[] objs = obj.ads;
						Belsavel.Ads.PromotionAdIconItemMessage[] rv;
						System.Collections.Generic.List<Belsavel.Ads.PromotionAdIconItemMessage> list = new System.Collections.Generic.List<Belsavel.Ads.PromotionAdIconItemMessage>();
						// The field number is captured so that TryReadFieldHeader only consumes
						// further headers with this same number. A header with any other number is
						// left for the outer loop to read.
						int fieldNumber = source.FieldNumber;
						do
						{
							System.Collections.Generic.List<Belsavel.Ads.PromotionAdIconItemMessage> localObjs = list;
							// Each item is a length-delimited sub-message. Every StartSubItem
							// token must be passed back to EndSubItem on the same reader so the
							// reader returns to the outer message's bounds.
							global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
							// Passing null makes each element a fresh instance, so items never
							// merge into one another.
							Belsavel.Ads.PromotionAdIconItemMessage elem = Read((Belsavel.Ads.PromotionAdIconItemMessage)null, source);
							global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
							localObjs.Add(elem);
						}
						while(source.TryReadFieldHeader(fieldNumber));
						Belsavel.Ads.PromotionAdIconItemMessage[] oldArray = objs;
						int oldSize;
						if(objs == null)
						{
							oldSize = 0;
						}
						else
						{
							oldSize = oldArray.Length;
						}
						// fieldNumber is reused here to hold the old length, which becomes the
						// offset for the new items. Example: 2 existing items and 3 read give an
						// array of 5, with old items at 0–1 and new ones at 2–4.
						fieldNumber = oldSize;
						rv = new Belsavel.Ads.PromotionAdIconItemMessage[oldSize + list.Count];
						// With no old items, either because the array was null or empty, the copy
						// is skipped and the new items start at index 0.
						if(fieldNumber != 0)
						{
							objs.CopyTo(rv, 0);
						}
						list.CopyTo(rv, fieldNumber);
						objs = rv;
						// rv was just allocated and is never null, so the array is always stored
						// back on the object.
						if(objs != null)
						{
							obj.ads = objs;
							continue;
						}
						continue;
					// Unknown field numbers are skipped, but the object is still created so the
					// result is non-null even when every field is unknown.
					default:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdIconMessage _object2 = new Belsavel.Ads.PromotionAdIconMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object2, source);
							obj = _object2;
						}
						source.SkipField();
						continue;
				}
			}
			// A message with no fields at all still yields a new instance. When the caller passed
			// an instance, that same instance is returned, merged with whatever was read.
			if(obj == null)
			{
				Belsavel.Ads.PromotionAdIconMessage _object3 = new Belsavel.Ads.PromotionAdIconMessage();
				global::ProtoBuf.ProtoReader.NoteObject(_object3, source);
				obj = _object3;
			}
			return obj;
		}

		private static void Write(Belsavel.Ads.PromotionAdMenuItemMessage obj, global::ProtoBuf.ProtoWriter dest)
		{
			// Only the exact type is accepted. A subclass is rejected rather than written, because
			// only the declared fields are written below.
			if(obj.GetType() != typeof(Belsavel.Ads.PromotionAdMenuItemMessage))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Ads.PromotionAdMenuItemMessage), obj.GetType());
			}
			string typeStr = obj.type;
			// Null strings are omitted entirely. On reading, the field is then simply left at
			// whatever value the target object already had.
			if(typeStr != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(typeStr, dest);
			}
			string appleId = obj.appleAppId;
			if(appleId != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(appleId, dest);
			}
			string androidId = obj.androidAppId;
			if(androidId != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(androidId, dest);
			}
			string iconImage = obj.iconImageUrl;
			if(iconImage != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(iconImage, dest);
			}
			string title = obj.title;
			if(title != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(title, dest);
			}
			string description = obj.description;
			if(description != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(description, dest);
			}
			string installTitle = obj.installButtonText;
			if(installTitle != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(installTitle, dest);
			}
			int bubble = obj.notificationBubble;
			// Non-nullable values such as this int and the two bools are always written, even when
			// zero or false.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(bubble, dest);
			string add = obj.appHandler;
			if(add != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(add, dest);
			}
			string installUrl = obj.installUrl;
			if(installUrl != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(installUrl, dest);
			}
			string seeMoreUrl = obj.engagementUrl;
			if(seeMoreUrl != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(seeMoreUrl, dest);
			}
			// Field 12 is a bool written as a varint, paired with ReadBoolean in the Read overload
			// below.
			bool bgTouch = obj.isBackgroundTappable;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(bgTouch, dest);
			string playButton = obj.playButtonText;
			if(playButton != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(playButton, dest);
			}
			// Field numbers 1–14 here must match the cases in the Read overload below. Changing
			// one side alone sends values to the wrong member or into SkipField.
			bool bgInstalledByUser = obj.appInstalledByUser;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(bgInstalledByUser, dest);
		}

		private static Belsavel.Ads.PromotionAdMenuItemMessage Read(Belsavel.Ads.PromotionAdMenuItemMessage obj, global::ProtoBuf.ProtoReader source)
		{
			int i;
			while((i = source.ReadFieldHeader()) > 0)
			{
				string str;
				// Each case reads one scalar and overwrites the member. If a field number repeats
				// in the input, the last occurrence wins.
				switch(i)
				{
					case 1:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuItemMessage _object = new Belsavel.Ads.PromotionAdMenuItemMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object, source);
							obj = _object;
						}
						str = source.ReadString();
						// A null result leaves the member unchanged, matching how the writer omits
						// null strings.
						if(str != null)
						{
							obj.type = str;
							continue;
						}
						continue;
					case 2:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuItemMessage _object2 = new Belsavel.Ads.PromotionAdMenuItemMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object2, source);
							obj = _object2;
						}
						str = source.ReadString();
						if(str != null)
						{
							obj.appleAppId = str;
							continue;
						}
						continue;
					case 3:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuItemMessage _object3 = new Belsavel.Ads.PromotionAdMenuItemMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object3, source);
							obj = _object3;
						}
						str = source.ReadString();
						if(str != null)
						{
							obj.androidAppId = str;
							continue;
						}
						continue;
					case 4:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuItemMessage _object4 = new Belsavel.Ads.PromotionAdMenuItemMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object4, source);
							obj = _object4;
						}
						str = source.ReadString();
						if(str != null)
						{
							obj.iconImageUrl = str;
							continue;
						}
						continue;
					case 5:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuItemMessage _object5 = new Belsavel.Ads.PromotionAdMenuItemMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object5, source);
							obj = _object5;
						}
						str = source.ReadString();
						if(str != null)
						{
							obj.title = str;
							continue;
						}
						continue;
					case 6:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuItemMessage _object6 = new Belsavel.Ads.PromotionAdMenuItemMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object6, source);
							obj = _object6;
						}
						str = source.ReadString();
						if(str != null)
						{
							obj.description = str;
							continue;
						}
						continue;
					case 7:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuItemMessage _object7 = new Belsavel.Ads.PromotionAdMenuItemMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object7, source);
							obj = _object7;
						}
						str = source.ReadString();
						if(str != null)
						{
							obj.installButtonText = str;
							continue;
						}
						continue;
					case 8:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuItemMessage _object8 = new Belsavel.Ads.PromotionAdMenuItemMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object8, source);
							obj = _object8;
						}
						{
							// Pairs with the writer's Variant/WriteInt32 for field 8.
							int num = source.ReadInt32();
							obj.notificationBubble = num;
							continue;
						}
					case 9:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuItemMessage _object9 = new Belsavel.Ads.PromotionAdMenuItemMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object9, source);
							obj = _object9;
						}
						str = source.ReadString();
						if(str != null)
						{
							obj.appHandler = str;
							continue;
						}
						continue;
					case 10:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuItemMessage _object10 = new Belsavel.Ads.PromotionAdMenuItemMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object10, source);
							obj = _object10;
						}
						str = source.ReadString();
						if(str != null)
						{
							obj.installUrl = str;
							continue;
						}
						continue;
					case 11:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuItemMessage _object11 = new Belsavel.Ads.PromotionAdMenuItemMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object11, source);
							obj = _object11;
						}
						str = source.ReadString();
						if(str != null)
						{
							obj.engagementUrl = str;
							continue;
						}
						continue;
					case 12:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuItemMessage _object12 = new Belsavel.Ads.PromotionAdMenuItemMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object12, source);
							obj = _object12;
						}
						{
							// Pairs with the writer's WriteBoolean for field 12.
							bool bgTap = source.ReadBoolean();
							obj.isBackgroundTappable = bgTap;
							continue;
						}
					case 13:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuItemMessage _object13 = new Belsavel.Ads.PromotionAdMenuItemMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object13, source);
							obj = _object13;
						}
						str = source.ReadString();
						if(str != null)
						{
							obj.playButtonText = str;
							continue;
						}
						continue;
					case 14:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuItemMessage _object14 = new Belsavel.Ads.PromotionAdMenuItemMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object14, source);
							obj = _object14;
						}
						{
							// Pairs with the writer's WriteBoolean for field 14.
							bool bgInstall = source.ReadBoolean();
							obj.appInstalledByUser = bgInstall;
							continue;
						}
					// Field numbers outside 1–14 are skipped, so newer data with extra fields
					// still reads into this type.
					default:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuItemMessage _object15 = new Belsavel.Ads.PromotionAdMenuItemMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object15, source);
							obj = _object15;
						}
						source.SkipField();
						continue;
				}
			}
			if(obj == null)
			{
				Belsavel.Ads.PromotionAdMenuItemMessage _object16 = new Belsavel.Ads.PromotionAdMenuItemMessage();
				global::ProtoBuf.ProtoReader.NoteObject(_object16, source);
				obj = _object16;
			}
			return obj;
		}

		private static void Write(Belsavel.Ads.PromotionAdMenuMessage obj, global::ProtoBuf.ProtoWriter dest)
		{
			if(obj.GetType() != typeof(Belsavel.Ads.PromotionAdMenuMessage))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Ads.PromotionAdMenuMessage), obj.GetType());
			}
			Belsavel.Ads.PromotionAdMenuItemMessage[] menuList = obj.ads;
			if(menuList != null)
			{
				// Null entries are skipped with no placeholder, so an array such as [a, null, b]
				// reads back as two items, [a, b].
				for(int j = 0; j < menuList.Length; j++)
				{
					Belsavel.Ads.PromotionAdMenuItemMessage menu = menuList[j];
					if(menu != null)
					{
						// Each menu item is written length-delimited under field 1, and nested
						// through the item Write overload inside the token pair.
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(menu, dest);
						Write(menu, dest);
						global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
					}
				}
			}
			// The repeat delay is always written, even when zero.
			int animRepeat = obj.animationRepeatDelay;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(animRepeat, dest);
			float nextFrame = obj.nextFrameInterval;
			// The float uses Fixed32, four bytes, which must match ReadSingle in the Read
			// overload. Reading it as a varint would misparse the stream.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, dest);
			global::ProtoBuf.ProtoWriter.WriteSingle(nextFrame, dest);
			string[] animationFrames = obj.animationFrames;
			if(animationFrames != null)
			{
				// Frames are written unpacked, with one field-4 header per non-null string. A null
				// frame is dropped, so later frames shift down one index when read back.
				for(int j = 0; j < animationFrames.Length; j++)
				{
					string str = animationFrames[j];
					if(str != null)
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
						global::ProtoBuf.ProtoWriter.WriteString(str, dest);
					}
				}
			}
		}

		private static Belsavel.Ads.PromotionAdMenuMessage Read(Belsavel.Ads.PromotionAdMenuMessage obj, global::ProtoBuf.ProtoReader source)
		{
			int i;
			while((i = source.ReadFieldHeader()) > 0)
			{
				switch(i)
				{
					// Menu items follow the same run-then-append scheme as the icon reader's
					// items: a run of field-1 headers is collected, then concatenated after any
					// existing array.
					case 1:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuMessage _object = new Belsavel.Ads.PromotionAdMenuMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object, source);
							obj = _object;
						}
						Belsavel.Ads.PromotionAdMenuItemMessage[] objs = obj.ads;
						System.Collections.Generic.List<Belsavel.Ads.PromotionAdMenuItemMessage> list = new System.Collections.Generic.List<Belsavel.Ads.PromotionAdMenuItemMessage>();
						int fieldNumber = source.FieldNumber;
						do
						{
							System.Collections.Generic.List<Belsavel.Ads.PromotionAdMenuItemMessage> localObjs = list;
							global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
							// Null is passed so each menu item is a new instance, filled by the
							// item reader above.
							Belsavel.Ads.PromotionAdMenuItemMessage elem = Read((Belsavel.Ads.PromotionAdMenuItemMessage)null, source);
							global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
							localObjs.Add(elem);
						}
						while(source.TryReadFieldHeader(fieldNumber));
						Belsavel.Ads.PromotionAdMenuItemMessage[] oldArray = objs;
						int oldSize;
						if(objs == null)
						{
							oldSize = 0;
						}
						else
						{
							oldSize = oldArray.Length;
						}
						fieldNumber = oldSize;
						Belsavel.Ads.PromotionAdMenuItemMessage[] rv;
						// Example: an existing 1-item array and a run of 2 items give a 3-item
						// array, with the new items at indices 1 and 2.
						rv = new Belsavel.Ads.PromotionAdMenuItemMessage[oldSize + list.Count];
						if(fieldNumber != 0)
						{
							objs.CopyTo(rv, 0);
						}
						list.CopyTo(rv, fieldNumber);
						objs = rv;
						if(objs != null)
						{
							obj.ads = objs;
							continue;
						}
						continue;
					case 2:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuMessage _object2 = new Belsavel.Ads.PromotionAdMenuMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object2, source);
							obj = _object2;
						}
						{
							// Field 2 is read as a varint int, matching the writer; a later
							// field-2 occurrence overwrites it.
							int num = source.ReadInt32();
							obj.animationRepeatDelay = num;
							continue;
						}
					case 3:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuMessage _object3 = new Belsavel.Ads.PromotionAdMenuMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object3, source);
							obj = _object3;
						}
						{
							// ReadSingle consumes four bytes, matching the Fixed32 the writer uses
							// for field 3.
							float num2 = source.ReadSingle();
							obj.nextFrameInterval = num2;
							continue;
						}
					case 4:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuMessage _object4 = new Belsavel.Ads.PromotionAdMenuMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object4, source);
							obj = _object4;
						}
						{
							// The existing frames are kept so that this run of strings is appended
							// after them.
							string[] objs2 = obj.animationFrames;
							string[] rv2;
							System.Collections.Generic.List<string> list2 = new System.Collections.Generic.List<string>();
							// Captured so the do/while collects only consecutive field-4 headers.
							int fieldNumber2 = source.FieldNumber;
							do
							{
								// Each string is added as returned by ReadString, without a null
								// check.
								list2.Add(source.ReadString());
							}
							while(source.TryReadFieldHeader(fieldNumber2));
							string[] oldArray2 = objs2;
							int oldSize2;
							if(objs2 == null)
							{
								oldSize2 = 0;
							}
							else
							{
								oldSize2 = oldArray2.Length;
							}
							fieldNumber2 = oldSize2;
							rv2 = new string[oldSize2 + list2.Count];
							if(fieldNumber2 != 0)
							{
								objs2.CopyTo(rv2, 0);
							}
							// If field 4 appears in two separate runs split by another field, the
							// second run is appended after the first, so frame order follows the
							// input.
							list2.CopyTo(rv2, fieldNumber2);
							objs2 = rv2;
							if(objs2 != null)
							{
								obj.animationFrames = objs2;
								continue;
							}
							continue;
						}
					default:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdMenuMessage _object5 = new Belsavel.Ads.PromotionAdMenuMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object5, source);
							obj = _object5;
						}
						source.SkipField();
						continue;
				}
			}
			if(obj == null)
			{
				Belsavel.Ads.PromotionAdMenuMessage _object6 = new Belsavel.Ads.PromotionAdMenuMessage();
				global::ProtoBuf.ProtoReader.NoteObject(_object6, source);
				obj = _object6;
			}
			return obj;
		}

		/// <summary>
		/// The three nested messages are each optional, and a null one is omitted from the output.
		/// Each is written under its own field number, 1 to 3, as a length-delimited sub-item.
		/// </summary>
		private static void Write(Belsavel.Ads.PromotionAdsMessage obj, global::ProtoBuf.ProtoWriter dest)
		{
			if(obj.GetType() != typeof(Belsavel.Ads.PromotionAdsMessage))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Ads.PromotionAdsMessage), obj.GetType());
			}
			// The menu is written by the menu overload above, which in turn writes its items and
			// frames.
			Belsavel.Ads.PromotionAdMenuMessage menu = obj.menu;
			if(menu != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(menu, dest);
				Write(menu, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
			Belsavel.Ads.PromotionAdDialogMessage dialog = obj.dialog;
			if(dialog != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(dialog, dest);
				Write(dialog, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
			// The news icon goes through the icon overload, whose fields are read back by the icon
			// Read at the top of this file.
			Belsavel.Ads.PromotionAdIconMessage news = obj.newsIcon;
			if(news != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(news, dest);
				Write(news, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}

		private static Belsavel.Ads.PromotionAdsMessage Read(Belsavel.Ads.PromotionAdsMessage obj, global::ProtoBuf.ProtoReader source)
		{
			int i;
			while((i = source.ReadFieldHeader()) > 0)
			{
				// Declared once outside the switch and reused by each nested-message case.
				global::ProtoBuf.SubItemToken subItemToken;
				switch(i)
				{
					case 1:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdsMessage _object = new Belsavel.Ads.PromotionAdsMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object, source);
							obj = _object;
						}
						// The current menu is passed in so incoming fields merge into it rather
						// than replace it. The menu reader returns that same instance when it is
						// non-null, and a new one otherwise.
						Belsavel.Ads.PromotionAdMenuMessage menuMessage = obj.menu;
						subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
						Belsavel.Ads.PromotionAdMenuMessage menuVar = Read(menuMessage, source);
						global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
						// The menu reader shown above never returns null, so this branch always
						// assigns.
						if(menuVar != null)
						{
							obj.menu = menuVar;
							continue;
						}
						continue;
					case 2:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdsMessage _object2 = new Belsavel.Ads.PromotionAdsMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object2, source);
							obj = _object2;
						}
						{
							// As with the menu, the current dialog is handed to its reader so
							// repeated field-2 blocks merge into one object.
							Belsavel.Ads.PromotionAdDialogMessage dialogMessage = obj.dialog;
							subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
							Belsavel.Ads.PromotionAdDialogMessage dialog = Read(dialogMessage, source);
							global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
							if(dialog != null)
							{
								obj.dialog = dialog;
								continue;
							}
							continue;
						}
					case 3:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdsMessage _object3 = new Belsavel.Ads.PromotionAdsMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object3, source);
							obj = _object3;
						}
						// The icon reader appends to the existing icon's items, so two field-3
						// blocks together give one icon holding the items from both.
						Belsavel.Ads.PromotionAdIconMessage newsMessage = obj.newsIcon;
						subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
						Belsavel.Ads.PromotionAdIconMessage news = Read(newsMessage, source);
						global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
						if(news != null)
						{
							obj.newsIcon = news;
							continue;
						}
						continue;
					// Unknown fields are skipped, and the container is still created so the caller
					// always gets an instance.
					default:
						if(obj == null)
						{
							Belsavel.Ads.PromotionAdsMessage _object4 = new Belsavel.Ads.PromotionAdsMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object4, source);
							obj = _object4;
						}
						source.SkipField();
						continue;
				}
			}
			if(obj == null)
			{
				Belsavel.Ads.PromotionAdsMessage _object5 = new Belsavel.Ads.PromotionAdsMessage();
				global::ProtoBuf.ProtoReader.NoteObject(_object5, source);
				obj = _object5;
			}
			return obj;
		}

		private static void Write(Belsavel.Core.Editor.ProtoProcessedSkinnedFBXData obj, global::ProtoBuf.ProtoWriter dest)
		{
			if(obj.GetType() != typeof(Belsavel.Core.Editor.ProtoProcessedSkinnedFBXData))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.Editor.ProtoProcessedSkinnedFBXData), obj.GetType());
			}
			System.Collections.Generic.List<Belsavel.Core.Editor.FBXData> fbx = obj.fbxDatas;
			if(fbx != null)
			{
				// Elements are written without a null check. A null entry in `fbxDatas` reaches
				// Write with a null `obj`, and the GetType call there throws.
				foreach(Belsavel.Core.Editor.FBXData item in fbx)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
					Write(item, dest);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
		}

		private static Belsavel.Core.Editor.ProtoProcessedSkinnedFBXData Read(Belsavel.Core.Editor.ProtoProcessedSkinnedFBXData obj, global::ProtoBuf.ProtoReader source)
		{
			int i;
			while((i = source.ReadFieldHeader()) > 0)
			{
				switch(i)
				{
					case 1:
						if(obj == null)
						{
							Belsavel.Core.Editor.ProtoProcessedSkinnedFBXData _object = new Belsavel.Core.Editor.ProtoProcessedSkinnedFBXData();
							global::ProtoBuf.ProtoReader.NoteObject(_object, source);
							obj = _object;
						}
						// Unlike the arrays above, this list is extended in place. An existing
						// list receives the new items directly, and a new list is made only when
						// none exists.
						System.Collections.Generic.List<Belsavel.Core.Editor.FBXData> fbx = obj.fbxDatas;
						// result remembers the original reference, so the code can tell later
						// whether a new list was created.
						System.Collections.Generic.List<Belsavel.Core.Editor.FBXData> result = fbx;
						if(fbx == null)
						{
							fbx = new System.Collections.Generic.List<Belsavel.Core.Editor.FBXData>();
						}
						int fieldNumber = source.FieldNumber;
						do
						{
							System.Collections.Generic.List<Belsavel.Core.Editor.FBXData> localFbx = fbx;
							global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
							// Null is passed so each FBXData element is a new instance.
							Belsavel.Core.Editor.FBXData elem = Read((Belsavel.Core.Editor.FBXData)null, source);
							global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
							localFbx.Add(elem);
						}
						while(source.TryReadFieldHeader(fieldNumber));
						// Example: starting from null, result stays null while fbx is the new
						// list, so result becomes that list and is assigned. Starting from an
						// existing list, the two are equal, result becomes null, and no assignment
						// is needed because the items are already in it.
						result = (result == fbx ? null : fbx);
						if(result != null)
						{
							obj.fbxDatas = result;
							continue;
						}
						continue;
					// Unknown field numbers are skipped, and the object is still created.
					default:
						if(obj == null)
						{
							Belsavel.Core.Editor.ProtoProcessedSkinnedFBXData _object2 = new Belsavel.Core.Editor.ProtoProcessedSkinnedFBXData();
							global::ProtoBuf.ProtoReader.NoteObject(_object2, source);
							obj = _object2;
						}
						source.SkipField();
						continue;
				}
			}
			if(obj == null)
			{
				Belsavel.Core.Editor.ProtoProcessedSkinnedFBXData _object3 = new Belsavel.Core.Editor.ProtoProcessedSkinnedFBXData();
				global::ProtoBuf.ProtoReader.NoteObject(_object3, source);
				obj = _object3;
			}
			return obj;
		}

		/// <summary>
		/// Only the exact type is accepted, as in the other writers.
		/// </summary>
		private static void Write(PuzzleHintsChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest)
		{
			if(obj.GetType() != typeof(Belsavel.Core.ChangeEvents.PuzzleHintsChangeEventMessage))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.PuzzleHintsChangeEventMessage), obj.GetType());
			}
			// The nested change event is optional and is omitted when null. When present, it is
			// written as a length-delimited sub-item under field 1.
			Belsavel.Core.ChangeEvents.ChangeEventMessage vChangeEventMessage = obj.ChangeEventMessage;
			if(vChangeEventMessage != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(vChangeEventMessage, dest);
				Write(vChangeEventMessage, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
			// The hint flag is always written as field 2, even when false.
			bool hintsEnabled = obj.hintsEnabled;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(hintsEnabled, dest);
		}

		/// <summary>
		/// Reads a hint-toggle event, merging into `obj` when it is supplied and creating a new
		/// instance otherwise.
		/// </summary>
		private static PuzzleHintsChangeEventMessage Read(PuzzleHintsChangeEventMessage obj, global::ProtoBuf.ProtoReader source)
		{
			int i;
			while((i = source.ReadFieldHeader()) > 0)
			{
				switch(i)
				{
					case 1:
						if(obj == null)
						{
							PuzzleHintsChangeEventMessage _object = new PuzzleHintsChangeEventMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object, source);
							obj = _object;
						}
						// The current nested event is handed to its reader so that field-1 data
						// merges into it, and the result is stored only when non-null.
						Belsavel.Core.ChangeEvents.ChangeEventMessage eventMessage = obj.ChangeEventMessage;
						global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
						Belsavel.Core.ChangeEvents.ChangeEventMessage eventVar = Read(eventMessage, source);
						global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
						if(eventVar != null)
						{
							obj.ChangeEventMessage = eventVar;
							continue;
						}
						continue;
					case 2:
						if(obj == null)
						{
							PuzzleHintsChangeEventMessage _object2 = new PuzzleHintsChangeEventMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object2, source);
							obj = _object2;
						}
						{
							// Field 2 overwrites the flag; a repeat later in the input wins.
							bool hints = source.ReadBoolean();
							obj.hintsEnabled = hints;
							continue;
						}
					// Unknown fields are skipped, and the event object is still created.
					default:
						if(obj == null)
						{
							PuzzleHintsChangeEventMessage _object3 = new PuzzleHintsChangeEventMessage();
							global::ProtoBuf.ProtoReader.NoteObject(_object3, source);
							obj = _object3;
						}
						source.SkipField();
						continue;
				}
			}
			// An empty message still produces a new event whose fields hold their defaults.
			if(obj == null)
			{
				PuzzleHintsChangeEventMessage _object4 = new PuzzleHintsChangeEventMessage();
				global::ProtoBuf.ProtoReader.NoteObject(_object4, source);
				obj = _object4;
			}
			return obj;
		}

		/// <summary>
		/// Only the exact type is accepted, as in the other writers.
		/// </summary>
		private static void Write(PuzzleItemRewardMessage obj, global::ProtoBuf.ProtoWriter dest)
		{
			if(obj.GetType() != typeof(Belsavel.Puzzle.PuzzleItemRewardMessage))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Puzzle.PuzzleItemRewardMessage), obj.GetType());
			}
			// Both fields are always written as varints, including zero. itemId is written as
			// field 1 and itemQuantity as field 2; a reader must use the same numbers.
			int id = obj.itemId;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(id, dest);
			int count = obj.itemQuantity;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(count, dest);
		}
	}

}
