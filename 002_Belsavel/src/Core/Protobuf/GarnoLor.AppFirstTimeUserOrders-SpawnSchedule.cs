/*
 * Converts several game message types to and from the protobuf wire format through protobuf-net's
 * ProtoReader and ProtoWriter. Each dictionary-style message keeps its entries as two parallel
 * arrays, keys and values, in its base class. Write sends every key as field 1 and then every
 * value as field 2, and Read rebuilds both arrays from those fields. Write calls
 * BeforeProtbufSerialize first and Read calls AfterProtobufDeserialize last, so the base class can
 * move data between its arrays and its other state. Nested messages go through the matching Read
 * or Write overload for the element type, wrapped in a StartSubItem and EndSubItem pair.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf.Meta;
namespace Belsavel.Core.Protobuf
{
public sealed partial class GarnoLor : TypeModel
{
	/// <summary>
	/// Reads a dictionary of int keys (field 1) and nested per-business messages (field 2). A
	/// caller may pass an existing instance to fill; when obj is null, it is created on the first
	/// field seen, or at the end if there are no fields.
	/// </summary>
	private static global::Belsavel.Game.AppFirstTimeUserOrdersMessage Read(global::Belsavel.Game.AppFirstTimeUserOrdersMessage obj,ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop; a positive value is the field number of the next entry.
		while ((num=reader.ReadFieldHeader())>0)
		{
			if (num!=1)
			{
				if (num!=2)
				{
					// An unknown field still forces the instance to exist, so a message made only
					// of unknown fields still comes back as an object.
					if (((object)obj)==null)
					{
						global::Belsavel.Game.AppFirstTimeUserOrdersMessage created=new global::Belsavel.Game.AppFirstTimeUserOrdersMessage();
						ProtoReader.NoteObject(created,reader);
						obj=created;
					}
					// SkipField consumes the payload of any wire type, so the loop resumes at the
					// next header and fields added by newer writers are ignored.
					reader.SkipField();
				}
				else
				{
					// NoteObject registers the new instance with the reader before any nested
					// content is read.
					if (((object)obj)==null)
					{
						global::Belsavel.Game.AppFirstTimeUserOrdersMessage created=new global::Belsavel.Game.AppFirstTimeUserOrdersMessage();
						ProtoReader.NoteObject(created,reader);
						obj=created;
					}
{
						global::Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage[] array;
						List<global::Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage> list=new List<global::Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage>();
						// The field number is kept so that TryReadFieldHeader consumes the
						// following header only when it repeats the same field; any other header
						// stays unread for the outer loop.
						int fieldNumber=reader.FieldNumber;
						do
						{
							List<global::Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage> list2=list;
							// StartSubItem reads the element's length prefix and limits the reader
							// to those bytes, Read(null, …) builds a fresh element from them, and
							// EndSubItem checks the element ended there and restores the outer
							// limit.
							SubItemToken token=ProtoReader.StartSubItem(reader);
							global::Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage item=Read((global::Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage)null,reader);
							ProtoReader.EndSubItem(token,reader);
							list2.Add(item);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
						// The array is sized to the elements read in this run of adjacent field 2
						// entries. Assigning it replaces any values array set by an earlier run
						// rather than appending to it.
						array=new global::Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage[(list.Count)];
						list.CopyTo(array,0);
						array=array;
						if (array!=null)
						{
							((ProtobufDictionary<int,global::Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage>)obj).values=array;
						}
					}
				}
			}
			else
			{
				// Field 1 holds the keys.
				if (((object)obj)==null)
				{
					global::Belsavel.Game.AppFirstTimeUserOrdersMessage created=new global::Belsavel.Game.AppFirstTimeUserOrdersMessage();
					ProtoReader.NoteObject(created,reader);
					obj=created;
				}
{
					int[] array2;
					List<int> list3=new List<int>();
					int num2;
					// Keys are accepted in two encodings. In the unpacked form each int has its
					// own field 1 header with a varint wire type. In the packed form a single
					// length-delimited (String) field holds all the varints.
					if (reader.WireType!=WireType.String)
					{
						num2=reader.FieldNumber;
						do
						{
							// Unpacked example: headers and values 1:4, 1:9, 2:… give keys [4, 9];
							// the field 2 header fails the TryReadFieldHeader(1) test and is left
							// for the outer loop.
							list3.Add(reader.ReadInt32());
						}
						while (reader.TryReadFieldHeader(num2));
					}
					else
					{
						SubItemToken token2=ProtoReader.StartSubItem(reader);
						// HasSubValue stays true while bytes remain inside the packed block. For
						// example, a block of length 2 holding varints 4 and 9 yields [4, 9] and
						// then reports no more values.
						while (ProtoReader.HasSubValue(WireType.Variant,reader))
						{
							list3.Add(reader.ReadInt32());
						}
						ProtoReader.EndSubItem(token2,reader);
					}
					array2=new int[(list3.Count)];
					list3.CopyTo(array2,0);
					array2=array2;
					if (array2!=null)
					{
						((ProtobufDictionary<int,global::Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage>)obj).keys=array2;
					}
				}
			}
		}
		// With no fields at all, this creates an empty instance, so the method never returns null.
		// AfterProtobufDeserialize then runs on every result, after both arrays have been
		// assigned.
		if (((object)obj)==null)
		{
			global::Belsavel.Game.AppFirstTimeUserOrdersMessage created=new global::Belsavel.Game.AppFirstTimeUserOrdersMessage();
			ProtoReader.NoteObject(created,reader);
			obj=created;
		}
		((ProtobufDictionary<int,global::Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage>)obj).AfterProtobufDeserialize();
		return obj;
	}
	/// <summary>
	/// Writes an int-to-int dictionary. The hook runs first so the base class can fill keys and
	/// values before they are read here.
	/// </summary>
	private static void Write(global::Belsavel.Game.AppOrderBoardFeaturedCraftItemIds obj,ProtoWriter writer)
	{
		((ProtobufDictionary<int,int>)obj).BeforeProtbufSerialize();
		// Only the exact type is accepted. A subclass throws through ThrowUnexpectedSubtype,
		// because this method writes only the two base arrays.
		if (obj.GetType()!=typeof(global::Belsavel.Game.AppOrderBoardFeaturedCraftItemIds))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.AppOrderBoardFeaturedCraftItemIds),obj.GetType());
		}
		// A null keys array writes nothing for field 1; Read then leaves keys as the constructor
		// set it.
		int[] array=((ProtobufDictionary<int,int>)obj).keys;
		if (array!=null)
		{
			int[] array2=array;
			// Each key gets its own field 1 header as a varint, so this is the unpacked form. Read
			// accepts both this form and the packed one.
			foreach (int value in array2)
			{
				ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
				ProtoWriter.WriteInt32(value,writer);
			}
		}
		// Values are written only after all keys. The two arrays are matched only by position, so
		// their order must stay the same on both sides.
		int[] array3=((ProtobufDictionary<int,int>)obj).values;
		if (array3!=null)
		{
			int[] array4=array3;
			foreach (int value2 in array4)
			{
				// Example: keys [3, 5] and values [10, 20] produce 1:3, 1:5, 2:10, 2:20.
				ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
				ProtoWriter.WriteInt32(value2,writer);
			}
		}
	}
	/// <summary>
	/// Reads the int-to-int dictionary written above. Both fields use the same packed-or-unpacked
	/// int handling, and each can arrive in either form regardless of the other.
	/// </summary>
	private static global::Belsavel.Game.AppOrderBoardFeaturedCraftItemIds Read(global::Belsavel.Game.AppOrderBoardFeaturedCraftItemIds obj,ProtoReader reader)
	{
		int num;
		while ((num=reader.ReadFieldHeader())>0)
		{
			if (num!=1)
			{
				if (num!=2)
				{
					if (((object)obj)==null)
					{
						global::Belsavel.Game.AppOrderBoardFeaturedCraftItemIds created=new global::Belsavel.Game.AppOrderBoardFeaturedCraftItemIds();
						ProtoReader.NoteObject(created,reader);
						obj=created;
					}
					// Unknown fields are skipped after the instance exists, as in the other
					// readers.
					reader.SkipField();
				}
				else
				{
					if (((object)obj)==null)
					{
						global::Belsavel.Game.AppOrderBoardFeaturedCraftItemIds created=new global::Belsavel.Game.AppOrderBoardFeaturedCraftItemIds();
						ProtoReader.NoteObject(created,reader);
						obj=created;
					}
{
						int[] array;
						List<int> list=new List<int>();
						int num2;
						// Values in field 2 take the same two paths as keys. A packed block
						// arrives with the String wire type, and any other wire type is read as a
						// run of single varints.
						if (reader.WireType!=WireType.String)
						{
							num2=reader.FieldNumber;
							do
							{
								list.Add(reader.ReadInt32());
							}
							while (reader.TryReadFieldHeader(num2));
						}
						else
						{
							SubItemToken token=ProtoReader.StartSubItem(reader);
							while (ProtoReader.HasSubValue(WireType.Variant,reader))
							{
								list.Add(reader.ReadInt32());
							}
							ProtoReader.EndSubItem(token,reader);
						}
						// The array length equals the number of ints read in this run; an empty
						// packed block gives a zero-length array.
						array=new int[(list.Count)];
						list.CopyTo(array,0);
						array=array;
						if (array!=null)
						{
							((ProtobufDictionary<int,int>)obj).values=array;
						}
					}
				}
			}
			else
			{
				if (((object)obj)==null)
				{
					global::Belsavel.Game.AppOrderBoardFeaturedCraftItemIds created=new global::Belsavel.Game.AppOrderBoardFeaturedCraftItemIds();
					ProtoReader.NoteObject(created,reader);
					obj=created;
				}
{
					int[] array2;
					List<int> list2=new List<int>();
					int num3;
					// Keys from field 1, read the same way as the values above.
					if (reader.WireType!=WireType.String)
					{
						num3=reader.FieldNumber;
						do
						{
							list2.Add(reader.ReadInt32());
						}
						while (reader.TryReadFieldHeader(num3));
					}
					else
					{
						SubItemToken token2=ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(WireType.Variant,reader))
						{
							list2.Add(reader.ReadInt32());
						}
						ProtoReader.EndSubItem(token2,reader);
					}
					array2=new int[(list2.Count)];
					list2.CopyTo(array2,0);
					array2=array2;
					if (array2!=null)
					{
						((ProtobufDictionary<int,int>)obj).keys=array2;
					}
				}
			}
		}
		// An empty message still yields an instance, and the post-deserialize hook runs on it.
		if (((object)obj)==null)
		{
			global::Belsavel.Game.AppOrderBoardFeaturedCraftItemIds created=new global::Belsavel.Game.AppOrderBoardFeaturedCraftItemIds();
			ProtoReader.NoteObject(created,reader);
			obj=created;
		}
		((ProtobufDictionary<int,int>)obj).AfterProtobufDeserialize();
		return obj;
	}
	/// <summary>
	/// Writes seen counts as an int-to-int dictionary, with the same layout as the featured craft
	/// item writer: hook, exact-type check, keys as field 1, then values as field 2.
	/// </summary>
	private static void Write(global::Belsavel.Game.AppOrdersSeenCountsMessage obj,ProtoWriter writer)
	{
		((ProtobufDictionary<int,int>)obj).BeforeProtbufSerialize();
		if (obj.GetType()!=typeof(global::Belsavel.Game.AppOrdersSeenCountsMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.AppOrdersSeenCountsMessage),obj.GetType());
		}
		int[] array=((ProtobufDictionary<int,int>)obj).keys;
		if (array!=null)
		{
			int[] array2=array;
			// Each key is written unpacked, with one header per int.
			foreach (int value in array2)
			{
				ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
				ProtoWriter.WriteInt32(value,writer);
			}
		}
		int[] array3=((ProtobufDictionary<int,int>)obj).values;
		if (array3!=null)
		{
			int[] array4=array3;
			// Values follow all keys and are matched to them by index on read.
			foreach (int value2 in array4)
			{
				ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
				ProtoWriter.WriteInt32(value2,writer);
			}
		}
	}
	/// <summary>
	/// Reads the seen-count dictionary. It keeps the same rules: unknown fields are skipped, both
	/// int fields accept packed or unpacked form, and the instance is created lazily and never
	/// returned as null.
	/// </summary>
	private static global::Belsavel.Game.AppOrdersSeenCountsMessage Read(global::Belsavel.Game.AppOrdersSeenCountsMessage obj,ProtoReader reader)
	{
		int num;
		while ((num=reader.ReadFieldHeader())>0)
		{
			if (num!=1)
			{
				if (num!=2)
				{
					if (((object)obj)==null)
					{
						global::Belsavel.Game.AppOrdersSeenCountsMessage created=new global::Belsavel.Game.AppOrdersSeenCountsMessage();
						ProtoReader.NoteObject(created,reader);
						obj=created;
					}
					reader.SkipField();
				}
				else
				{
					if (((object)obj)==null)
					{
						global::Belsavel.Game.AppOrdersSeenCountsMessage created=new global::Belsavel.Game.AppOrdersSeenCountsMessage();
						ProtoReader.NoteObject(created,reader);
						obj=created;
					}
{
						int[] array;
						List<int> list=new List<int>();
						int num2;
						// Packed field 2 data comes as one length-delimited block; otherwise each
						// varint has its own header.
						if (reader.WireType!=WireType.String)
						{
							num2=reader.FieldNumber;
							do
							{
								list.Add(reader.ReadInt32());
							}
							while (reader.TryReadFieldHeader(num2));
						}
						else
						{
							SubItemToken token=ProtoReader.StartSubItem(reader);
							while (ProtoReader.HasSubValue(WireType.Variant,reader))
							{
								list.Add(reader.ReadInt32());
							}
							ProtoReader.EndSubItem(token,reader);
						}
						array=new int[(list.Count)];
						list.CopyTo(array,0);
						array=array;
						if (array!=null)
						{
							((ProtobufDictionary<int,int>)obj).values=array;
						}
					}
				}
			}
			else
			{
				if (((object)obj)==null)
				{
					global::Belsavel.Game.AppOrdersSeenCountsMessage created=new global::Belsavel.Game.AppOrdersSeenCountsMessage();
					ProtoReader.NoteObject(created,reader);
					obj=created;
				}
{
					int[] array2;
					List<int> list2=new List<int>();
					int num3;
					// Keys follow the same two-form rule as the values.
					if (reader.WireType!=WireType.String)
					{
						num3=reader.FieldNumber;
						do
						{
							list2.Add(reader.ReadInt32());
						}
						while (reader.TryReadFieldHeader(num3));
					}
					else
					{
						SubItemToken token2=ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(WireType.Variant,reader))
						{
							list2.Add(reader.ReadInt32());
						}
						ProtoReader.EndSubItem(token2,reader);
					}
					array2=new int[(list2.Count)];
					list2.CopyTo(array2,0);
					array2=array2;
					if (array2!=null)
					{
						((ProtobufDictionary<int,int>)obj).keys=array2;
					}
				}
			}
		}
		// The post-deserialize hook runs last, once keys and values are both in place.
		if (((object)obj)==null)
		{
			global::Belsavel.Game.AppOrdersSeenCountsMessage created=new global::Belsavel.Game.AppOrdersSeenCountsMessage();
			ProtoReader.NoteObject(created,reader);
			obj=created;
		}
		((ProtobufDictionary<int,int>)obj).AfterProtobufDeserialize();
		return obj;
	}
	/// <summary>
	/// Writes a dictionary from string keys to nested badging info array messages.
	/// </summary>
	private static void Write(global::Belsavel.Game.WorldEvent.AppWorldEventBadgingMapMessage obj,ProtoWriter writer)
	{
		((ProtobufDictionary<string,global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage>)obj).BeforeProtbufSerialize();
		if (obj.GetType()!=typeof(global::Belsavel.Game.WorldEvent.AppWorldEventBadgingMapMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.WorldEvent.AppWorldEventBadgingMapMessage),obj.GetType());
		}
		string[] array=((ProtobufDictionary<string,global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage>)obj).keys;
		if (array!=null)
		{
			string[] array2=array;
			// Strings always use the length-delimited wire type, so keys are never packed and each
			// gets its own field 1 header.
			foreach (string text in array2)
			{
				// Null keys are not written.
				if (text!=null)
				{
					ProtoWriter.WriteFieldHeader(1,WireType.String,writer);
					ProtoWriter.WriteString(text,writer);
				}
			}
		}
		// Values are written after all keys, one nested message per field 2 entry.
		global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage[] array3=((ProtobufDictionary<string,global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage>)obj).values;
		if (array3!=null)
		{
			global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage[] array4=array3;
			foreach (global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage message in array4)
			{
				// Null values are not written.
				if (((object)message)!=null)
				{
					ProtoWriter.WriteFieldHeader(2,WireType.String,writer);
					// StartSubItem begins a length-prefixed block for the nested message, and
					// EndSubItem records the length of whatever the element's Write emitted in
					// between.
					SubItemToken token=ProtoWriter.StartSubItem(message,writer);
					// Overload resolution on the element type chooses the Write for the badging
					// info array message.
					Write(message,writer);
					ProtoWriter.EndSubItem(token,writer);
				}
			}
		}
	}
	/// <summary>
	/// Reads the string-keyed badging map. Field 2 elements are nested messages, each read by the
	/// element type's own Read.
	/// </summary>
	private static global::Belsavel.Game.WorldEvent.AppWorldEventBadgingMapMessage Read(global::Belsavel.Game.WorldEvent.AppWorldEventBadgingMapMessage obj,ProtoReader reader)
	{
		int num;
		while ((num=reader.ReadFieldHeader())>0)
		{
			if (num!=1)
			{
				if (num!=2)
				{
					if (((object)obj)==null)
					{
						global::Belsavel.Game.WorldEvent.AppWorldEventBadgingMapMessage created=new global::Belsavel.Game.WorldEvent.AppWorldEventBadgingMapMessage();
						ProtoReader.NoteObject(created,reader);
						obj=created;
					}
					reader.SkipField();
				}
				else
				{
					if (((object)obj)==null)
					{
						global::Belsavel.Game.WorldEvent.AppWorldEventBadgingMapMessage created=new global::Belsavel.Game.WorldEvent.AppWorldEventBadgingMapMessage();
						ProtoReader.NoteObject(created,reader);
						obj=created;
					}
{
						global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage[] array;
						List<global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage> list=new List<global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage>();
						// Only adjacent repeats of field 2 are gathered into this list.
						int fieldNumber=reader.FieldNumber;
						do
						{
							List<global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage> list2=list;
							SubItemToken token=ProtoReader.StartSubItem(reader);
							// Passing null makes the element reader create a new instance for each
							// entry.
							global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage item=Read((global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage)null,reader);
							ProtoReader.EndSubItem(token,reader);
							list2.Add(item);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
						array=new global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage[(list.Count)];
						list.CopyTo(array,0);
						array=array;
						if (array!=null)
						{
							((ProtobufDictionary<string,global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage>)obj).values=array;
						}
					}
				}
			}
			else
			{
				if (((object)obj)==null)
				{
					global::Belsavel.Game.WorldEvent.AppWorldEventBadgingMapMessage created=new global::Belsavel.Game.WorldEvent.AppWorldEventBadgingMapMessage();
					ProtoReader.NoteObject(created,reader);
					obj=created;
				}
{
					// String keys have no packed form, so each key is read from its own field 1
					// entry until a different header appears.
					string[] array2;
					List<string> list3=new List<string>();
					int fieldNumber2=reader.FieldNumber;
					do
					{
						list3.Add(reader.ReadString());
					}
					while (reader.TryReadFieldHeader(fieldNumber2));
					// This replaces, rather than extends, any keys array set by an earlier run of
					// field 1.
					array2=new string[(list3.Count)];
					list3.CopyTo(array2,0);
					array2=array2;
					if (array2!=null)
					{
						((ProtobufDictionary<string,global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage>)obj).keys=array2;
					}
				}
			}
		}
		// With no fields present, an empty map is created and still passed through
		// AfterProtobufDeserialize.
		if (((object)obj)==null)
		{
			global::Belsavel.Game.WorldEvent.AppWorldEventBadgingMapMessage created=new global::Belsavel.Game.WorldEvent.AppWorldEventBadgingMapMessage();
			ProtoReader.NoteObject(created,reader);
			obj=created;
		}
		((ProtobufDictionary<string,global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage>)obj).AfterProtobufDeserialize();
		return obj;
	}
	/// <summary>
	/// Writes a dictionary from int keys to nested container parts list messages.
	/// </summary>
	private static void Write(global::Belsavel.Game.ContainerPartsScheduleMessage obj,ProtoWriter writer)
	{
		((ProtobufDictionary<int,global::Belsavel.Game.ContainerPartsListMessage>)obj).BeforeProtbufSerialize();
		if (obj.GetType()!=typeof(global::Belsavel.Game.ContainerPartsScheduleMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ContainerPartsScheduleMessage),obj.GetType());
		}
		int[] array=((ProtobufDictionary<int,global::Belsavel.Game.ContainerPartsListMessage>)obj).keys;
		if (array!=null)
		{
			int[] array2=array;
			// Keys are written unpacked, one varint per field 1 header.
			foreach (int value in array2)
			{
				ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
				ProtoWriter.WriteInt32(value,writer);
			}
		}
		global::Belsavel.Game.ContainerPartsListMessage[] array3=((ProtobufDictionary<int,global::Belsavel.Game.ContainerPartsListMessage>)obj).values;
		if (array3!=null)
		{
			global::Belsavel.Game.ContainerPartsListMessage[] array4=array3;
			// Each non-null list message is written as field 2 inside its own length-prefixed
			// block.
			foreach (global::Belsavel.Game.ContainerPartsListMessage message in array4)
			{
				if (((object)message)!=null)
				{
					ProtoWriter.WriteFieldHeader(2,WireType.String,writer);
					SubItemToken token=ProtoWriter.StartSubItem(message,writer);
					Write(message,writer);
					ProtoWriter.EndSubItem(token,writer);
				}
			}
		}
	}
	/// <summary>
	/// Reads the container parts schedule. Keys may be packed or unpacked, and values are nested
	/// list messages read one per field 2 entry.
	/// </summary>
	private static global::Belsavel.Game.ContainerPartsScheduleMessage Read(global::Belsavel.Game.ContainerPartsScheduleMessage obj,ProtoReader reader)
	{
		int num;
		while ((num=reader.ReadFieldHeader())>0)
		{
			if (num!=1)
			{
				if (num!=2)
				{
					if (((object)obj)==null)
					{
						global::Belsavel.Game.ContainerPartsScheduleMessage created=new global::Belsavel.Game.ContainerPartsScheduleMessage();
						ProtoReader.NoteObject(created,reader);
						obj=created;
					}
					reader.SkipField();
				}
				else
				{
					if (((object)obj)==null)
					{
						global::Belsavel.Game.ContainerPartsScheduleMessage created=new global::Belsavel.Game.ContainerPartsScheduleMessage();
						ProtoReader.NoteObject(created,reader);
						obj=created;
					}
{
						global::Belsavel.Game.ContainerPartsListMessage[] array;
						List<global::Belsavel.Game.ContainerPartsListMessage> list=new List<global::Belsavel.Game.ContainerPartsListMessage>();
						int fieldNumber=reader.FieldNumber;
						do
						{
							List<global::Belsavel.Game.ContainerPartsListMessage> list2=list;
							SubItemToken token=ProtoReader.StartSubItem(reader);
							// Each entry is read into a new list message, limited to its own
							// length-prefixed bytes.
							global::Belsavel.Game.ContainerPartsListMessage item=Read((global::Belsavel.Game.ContainerPartsListMessage)null,reader);
							ProtoReader.EndSubItem(token,reader);
							list2.Add(item);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
						array=new global::Belsavel.Game.ContainerPartsListMessage[(list.Count)];
						list.CopyTo(array,0);
						array=array;
						if (array!=null)
						{
							((ProtobufDictionary<int,global::Belsavel.Game.ContainerPartsListMessage>)obj).values=array;
						}
					}
				}
			}
			else
			{
				if (((object)obj)==null)
				{
					global::Belsavel.Game.ContainerPartsScheduleMessage created=new global::Belsavel.Game.ContainerPartsScheduleMessage();
					ProtoReader.NoteObject(created,reader);
					obj=created;
				}
{
					int[] array2;
					List<int> list3=new List<int>();
					int num2;
					// A String wire type on field 1 means a packed block of varint keys.
					if (reader.WireType!=WireType.String)
					{
						num2=reader.FieldNumber;
						do
						{
							list3.Add(reader.ReadInt32());
						}
						while (reader.TryReadFieldHeader(num2));
					}
					else
					{
						SubItemToken token2=ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(WireType.Variant,reader))
						{
							list3.Add(reader.ReadInt32());
						}
						ProtoReader.EndSubItem(token2,reader);
					}
					array2=new int[(list3.Count)];
					list3.CopyTo(array2,0);
					array2=array2;
					if (array2!=null)
					{
						((ProtobufDictionary<int,global::Belsavel.Game.ContainerPartsListMessage>)obj).keys=array2;
					}
				}
			}
		}
		// The result is never null, and the hook runs after all fields have been read.
		if (((object)obj)==null)
		{
			global::Belsavel.Game.ContainerPartsScheduleMessage created=new global::Belsavel.Game.ContainerPartsScheduleMessage();
			ProtoReader.NoteObject(created,reader);
			obj=created;
		}
		((ProtobufDictionary<int,global::Belsavel.Game.ContainerPartsListMessage>)obj).AfterProtobufDeserialize();
		return obj;
	}
	/// <summary>
	/// Writes a dictionary from int keys to nested mastery star range messages, with the same
	/// layout as the other int-keyed dictionaries: keys first, then values.
	/// </summary>
	private static void Write(global::Belsavel.Game.OrderDifficultyStarsScheduleMessage obj,ProtoWriter writer)
	{
		((ProtobufDictionary<int,global::Belsavel.Game.MasteryStarsRangeMessage>)obj).BeforeProtbufSerialize();
		if (obj.GetType()!=typeof(global::Belsavel.Game.OrderDifficultyStarsScheduleMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.OrderDifficultyStarsScheduleMessage),obj.GetType());
		}
		int[] array=((ProtobufDictionary<int,global::Belsavel.Game.MasteryStarsRangeMessage>)obj).keys;
		if (array!=null)
		{
			int[] array2=array;
			foreach (int value in array2)
			{
				ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
				ProtoWriter.WriteInt32(value,writer);
			}
		}
		global::Belsavel.Game.MasteryStarsRangeMessage[] array3=((ProtobufDictionary<int,global::Belsavel.Game.MasteryStarsRangeMessage>)obj).values;
		if (array3!=null)
		{
			global::Belsavel.Game.MasteryStarsRangeMessage[] array4=array3;
			foreach (global::Belsavel.Game.MasteryStarsRangeMessage message in array4)
			{
				// Null ranges are skipped, and only non-null ones become field 2 entries.
				if (((object)message)!=null)
				{
					ProtoWriter.WriteFieldHeader(2,WireType.String,writer);
					SubItemToken token=ProtoWriter.StartSubItem(message,writer);
					Write(message,writer);
					ProtoWriter.EndSubItem(token,writer);
				}
			}
		}
	}
	/// <summary>
	/// Reads the difficulty star schedule. Field 1 ints accept both encodings, and field 2 holds
	/// nested range messages read through the range type's Read.
	/// </summary>
	private static global::Belsavel.Game.OrderDifficultyStarsScheduleMessage Read(global::Belsavel.Game.OrderDifficultyStarsScheduleMessage obj,ProtoReader reader)
	{
		int num;
		while ((num=reader.ReadFieldHeader())>0)
		{
			if (num!=1)
			{
				if (num!=2)
				{
					if (((object)obj)==null)
					{
						global::Belsavel.Game.OrderDifficultyStarsScheduleMessage created=new global::Belsavel.Game.OrderDifficultyStarsScheduleMessage();
						ProtoReader.NoteObject(created,reader);
						obj=created;
					}
					reader.SkipField();
				}
				else
				{
					if (((object)obj)==null)
					{
						global::Belsavel.Game.OrderDifficultyStarsScheduleMessage created=new global::Belsavel.Game.OrderDifficultyStarsScheduleMessage();
						ProtoReader.NoteObject(created,reader);
						obj=created;
					}
{
						global::Belsavel.Game.MasteryStarsRangeMessage[] array;
						List<global::Belsavel.Game.MasteryStarsRangeMessage> list=new List<global::Belsavel.Game.MasteryStarsRangeMessage>();
						int fieldNumber=reader.FieldNumber;
						do
						{
							List<global::Belsavel.Game.MasteryStarsRangeMessage> list2=list;
							SubItemToken token=ProtoReader.StartSubItem(reader);
							// Each range entry is a new instance built from its own sub-item.
							global::Belsavel.Game.MasteryStarsRangeMessage item=Read((global::Belsavel.Game.MasteryStarsRangeMessage)null,reader);
							ProtoReader.EndSubItem(token,reader);
							list2.Add(item);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
						array=new global::Belsavel.Game.MasteryStarsRangeMessage[(list.Count)];
						list.CopyTo(array,0);
						array=array;
						if (array!=null)
						{
							((ProtobufDictionary<int,global::Belsavel.Game.MasteryStarsRangeMessage>)obj).values=array;
						}
					}
				}
			}
			else
			{
				if (((object)obj)==null)
				{
					global::Belsavel.Game.OrderDifficultyStarsScheduleMessage created=new global::Belsavel.Game.OrderDifficultyStarsScheduleMessage();
					ProtoReader.NoteObject(created,reader);
					obj=created;
				}
{
					int[] array2;
					List<int> list3=new List<int>();
					int num2;
					// Keys arrive either unpacked as single varints or packed in one
					// length-delimited block.
					if (reader.WireType!=WireType.String)
					{
						num2=reader.FieldNumber;
						do
						{
							list3.Add(reader.ReadInt32());
						}
						while (reader.TryReadFieldHeader(num2));
					}
					else
					{
						SubItemToken token2=ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(WireType.Variant,reader))
						{
							list3.Add(reader.ReadInt32());
						}
						ProtoReader.EndSubItem(token2,reader);
					}
					array2=new int[(list3.Count)];
					list3.CopyTo(array2,0);
					array2=array2;
					if (array2!=null)
					{
						((ProtobufDictionary<int,global::Belsavel.Game.MasteryStarsRangeMessage>)obj).keys=array2;
					}
				}
			}
		}
		// An empty message still produces an instance before the post-deserialize hook.
		if (((object)obj)==null)
		{
			global::Belsavel.Game.OrderDifficultyStarsScheduleMessage created=new global::Belsavel.Game.OrderDifficultyStarsScheduleMessage();
			ProtoReader.NoteObject(created,reader);
			obj=created;
		}
		((ProtobufDictionary<int,global::Belsavel.Game.MasteryStarsRangeMessage>)obj).AfterProtobufDeserialize();
		return obj;
	}
	/// <summary>
	/// Writes a list-style message whose only content is the values array of nested spawn limit
	/// messages, each as a field 1 entry. Unlike the dictionary writers, no pre-serialize hook is
	/// called here.
	/// </summary>
	private static void Write(global::Belsavel.Game.SpawnScheduleMessage obj,ProtoWriter writer)
	{
		if (obj.GetType()!=typeof(global::Belsavel.Game.SpawnScheduleMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.SpawnScheduleMessage),obj.GetType());
		}
		global::Belsavel.Game.SpawnLimitMessage[] array=((ProtobufList<global::Belsavel.Game.SpawnLimitMessage>)obj).values;
		if (array!=null)
		{
			global::Belsavel.Game.SpawnLimitMessage[] array2=array;
			// Null entries are skipped, and every other entry becomes its own length-prefixed
			// field 1 sub-item.
			foreach (global::Belsavel.Game.SpawnLimitMessage message in array2)
			{
				if (((object)message)!=null)
				{
					ProtoWriter.WriteFieldHeader(1,WireType.String,writer);
					SubItemToken token=ProtoWriter.StartSubItem(message,writer);
					Write(message,writer);
					ProtoWriter.EndSubItem(token,writer);
				}
			}
		}
	}
	/// <summary>
	/// Reads the spawn schedule. Field 1 holds nested spawn limit messages, and any other field is
	/// skipped.
	/// </summary>
	private static global::Belsavel.Game.SpawnScheduleMessage Read(global::Belsavel.Game.SpawnScheduleMessage obj,ProtoReader reader)
	{
		int num;
		while ((num=reader.ReadFieldHeader())>0)
		{
			if (num!=1)
			{
				if (((object)obj)==null)
				{
					global::Belsavel.Game.SpawnScheduleMessage created=new global::Belsavel.Game.SpawnScheduleMessage();
					ProtoReader.NoteObject(created,reader);
					obj=created;
				}
				// Unknown fields are consumed whole so that later field 1 entries are still found.
				reader.SkipField();
			}
			else
			{
				if (((object)obj)==null)
				{
					global::Belsavel.Game.SpawnScheduleMessage created=new global::Belsavel.Game.SpawnScheduleMessage();
					ProtoReader.NoteObject(created,reader);
					obj=created;
				}
{
					global::Belsavel.Game.SpawnLimitMessage[] array;
					List<global::Belsavel.Game.SpawnLimitMessage> list=new List<global::Belsavel.Game.SpawnLimitMessage>();
					// TryReadFieldHeader gathers only the adjacent repeats of field 1 into one
					// array.
					int fieldNumber=reader.FieldNumber;
					do
					{
						List<global::Belsavel.Game.SpawnLimitMessage> list2=list;
						SubItemToken token=ProtoReader.StartSubItem(reader);
						// Each element is read into a new spawn limit message, limited to its own
						// sub-item bytes.
						global::Belsavel.Game.SpawnLimitMessage item=Read((global::Belsavel.Game.SpawnLimitMessage)null,reader);
						ProtoReader.EndSubItem(token,reader);
						list2.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// The values array holds exactly the elements of this run and replaces any
					// earlier assignment.
					array=new global::Belsavel.Game.SpawnLimitMessage[(list.Count)];
					list.CopyTo(array,0);
					array=array;
					if (array!=null)
					{
						((ProtobufList<global::Belsavel.Game.SpawnLimitMessage>)obj).values=array;
					}
				}
			}
		}
		// The instance is created even for empty input. No post-deserialize hook is called for
		// this list type.
		if (((object)obj)==null)
		{
			global::Belsavel.Game.SpawnScheduleMessage created=new global::Belsavel.Game.SpawnScheduleMessage();
			ProtoReader.NoteObject(created,reader);
			obj=created;
		}
		return obj;
	}
}
}
