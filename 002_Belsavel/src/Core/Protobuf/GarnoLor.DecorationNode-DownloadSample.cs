/*
 * Provides hand-written protobuf-net read and write routines for a set of message classes, as part
 * of the GarnoLor type model. Each Write method emits a message's fields as numbered protobuf
 * fields. Each Read method loops over incoming field headers and fills an existing instance, or a
 * lazily created one. Nested messages are framed with StartSubItem/EndSubItem pairs and handled by
 * calling the matching overload again, so one Write or Read can recurse through a message tree.
 * Collections are written as one header per element and read back by repeatedly claiming headers
 * with the same field number.
 */
using System;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
		public sealed partial class GarnoLor : global::ProtoBuf.Meta.TypeModel
		{
			/// <summary>
			/// Decodes a DecorationNodeMessage by merging the stream into value; a null value means
			/// a fresh instance is built, while a non-null one keeps any field the stream does not
			/// mention.
			/// </summary>
			private static global::Belsavel.DecorationNodes.DecorationNodeMessage Read(global::Belsavel.DecorationNodes.DecorationNodeMessage value, global::ProtoBuf.ProtoReader source)
			{
				int num;
				// ReadFieldHeader returns 0 when the current message or sub-item ends, so this
				// loop stops at the end of the nested frame set up by the caller, not at the end
				// of the whole stream.
				while ((num = source.ReadFieldHeader()) > 0)
				{
					switch (num)
					{
					case 1:
						// The instance is created only when the first field arrives and is then
						// passed to NoteObject, so protobuf-net's reference tracking can see the
						// object before any nested data refers back to it.
						if (value == null)
						{
							value = new global::Belsavel.DecorationNodes.DecorationNodeMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						value.nodeId = source.ReadInt32();
						break;
					case 2:
						if (value == null)
						{
							value = new global::Belsavel.DecorationNodes.DecorationNodeMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						{
							string strValue = source.ReadString();
							// A null string leaves any existing prefabName in place instead of
							// overwriting it, which keeps merge semantics when value came in
							// already filled.
							if (strValue != null)
							{
								value.prefabName = strValue;
							}
						}
						break;
					// Unknown field numbers are consumed with SkipField so that data from a newer
					// schema does not stop decoding; the instance is still created so the result
					// is never null.
					default:
						if (value == null)
						{
							value = new global::Belsavel.DecorationNodes.DecorationNodeMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						source.SkipField();
						break;
					}
				}
				// An empty message with no field headers still yields a new, noted instance, so
				// callers always get a non-null object back.
				if (value == null)
				{
					value = new global::Belsavel.DecorationNodes.DecorationNodeMessage();
					global::ProtoBuf.ProtoReader.NoteObject(value, source);
				}
				return value;
			}
			
			/// <summary>
			/// Serializes a DecorationNodeTypeEntryMessage; both fields are written even when they
			/// are zero, so a round trip always carries explicit values for nodeId and weight.
			/// </summary>
			private static void Write(global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage value, global::ProtoBuf.ProtoWriter dest)
			{
				// Only the exact type is accepted; a derived instance throws through
				// ThrowUnexpectedSubtype, because this routine knows nothing about subtype fields
				// and would drop them.
				if (value.GetType() != typeof(global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage))
				{
					global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage), value.GetType());
				}
				int intNodeId = value.nodeId;
				// Varint header for field 1 gives tag byte (1 << 3) | 0 = 8; a nodeId of 300 then
				// follows as the two varint bytes 0xAC 0x02, and a negative nodeId takes ten bytes
				// because Int32 varints are sign-extended.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(intNodeId, dest);
				// The weight is unsigned and written with WriteUInt32, so values above
				// int.MaxValue are kept without sign extension and never need more than five
				// varint bytes.
				uint uintWeight = value.weight;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteUInt32(uintWeight, dest);
			}
			
			/// <summary>
			/// Reads a DecorationNodeTypeEntryMessage that is normally framed by a sub-item token
			/// from the DecorationNodeTypeMessage reader, which passes null so each entry is a new
			/// object.
			/// </summary>
			private static global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage Read(global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage value, global::ProtoBuf.ProtoReader source)
			{
				int num;
				while ((num = source.ReadFieldHeader()) > 0)
				{
					switch (num)
					{
					case 1:
						if (value == null)
						{
							value = new global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						value.nodeId = source.ReadInt32();
						break;
					case 2:
						if (value == null)
						{
							value = new global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						// ReadUInt32 matches the WriteUInt32 in the writer, so a weight of
						// 4000000000 round-trips unchanged instead of becoming negative.
						value.weight = source.ReadUInt32();
						break;
					default:
						if (value == null)
						{
							value = new global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						source.SkipField();
						break;
					}
				}
				if (value == null)
				{
					value = new global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage();
					global::ProtoBuf.ProtoReader.NoteObject(value, source);
				}
				return value;
			}
			
			/// <summary>
			/// Writes the entry list as repeated field 1, one length-delimited sub-message per
			/// element, in list order; a null list writes nothing and an empty list also writes
			/// nothing, so readers cannot tell the two apart.
			/// </summary>
			private static void Write(global::Belsavel.DecorationNodes.DecorationNodeTypeMessage value, global::ProtoBuf.ProtoWriter dest)
			{
				if (value.GetType() != typeof(global::Belsavel.DecorationNodes.DecorationNodeTypeMessage))
				{
					global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.DecorationNodes.DecorationNodeTypeMessage), value.GetType());
				}
				global::System.Collections.Generic.List<global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage> collDecorationNodeTypeEntries = value._decorationNodeTypeEntries;
				if (collDecorationNodeTypeEntries != null)
				{
					foreach (global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage itemDecorationNodeTypeEntry in collDecorationNodeTypeEntries)
					{
						// WireType.String marks a length-delimited field, giving tag byte (1 << 3)
						// | 2 = 10 before each entry.
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
						// StartSubItem reserves the length prefix and EndSubItem fills it in after
						// the nested Write, so each token must be closed before the next entry
						// header is written.
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(itemDecorationNodeTypeEntry, dest);
						GarnoLor.Write(itemDecorationNodeTypeEntry, dest);
						global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
					}
				}
			}

			/// <summary>
			/// Reads repeated field 1 into _decorationNodeTypeEntries, appending to a list already
			/// on value rather than replacing it.
			/// </summary>
			private static global::Belsavel.DecorationNodes.DecorationNodeTypeMessage Read(global::Belsavel.DecorationNodes.DecorationNodeTypeMessage value, global::ProtoBuf.ProtoReader source)
			{
				int num;
				while ((num = source.ReadFieldHeader()) > 0)
				{
					switch (num)
					{
					case 1:
						if (value == null)
						{
							value = new global::Belsavel.DecorationNodes.DecorationNodeTypeMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						{
							// value is non-null here because the check just above creates it, so
							// reading the current list cannot fail.
							global::System.Collections.Generic.List<global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage> collTemp = value._decorationNodeTypeEntries;
							global::System.Collections.Generic.List<global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage> colldecorationNodeTypeEntries = collTemp;
							// A new list is made only when none exists; otherwise entries are
							// appended straight into the caller's list.
							if (collTemp == null)
							{
								collTemp = new global::System.Collections.Generic.List<global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage>();
							}
							// Remembers the field number so TryReadFieldHeader can keep claiming
							// consecutive entries with the same number; a header with any other
							// number ends the do-while and is left for the outer loop.
							int readPos = source.FieldNumber;
							do
							{
								global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
								// Passing null makes the entry reader build a new entry each time,
								// so entries never share or merge into one another.
								global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage newCollDecorationNodeTypeEntry = GarnoLor.Read((global::Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage)null, source);
								global::ProtoBuf.ProtoReader.EndSubItem(token, source);
								collTemp.Add(newCollDecorationNodeTypeEntry);
							}
							while (source.TryReadFieldHeader(readPos));
							// If collTemp is still the original list, the items were already added
							// in place and no assignment is needed, so the variable is set to
							// null; only a newly made list is stored back on value.
							colldecorationNodeTypeEntries = ((object)colldecorationNodeTypeEntries == (object)collTemp) ? null : collTemp;
							if (colldecorationNodeTypeEntries != null)
							{
								value._decorationNodeTypeEntries = (colldecorationNodeTypeEntries);
							}
						}
						break;
					default:
						if (value == null)
						{
							value = new global::Belsavel.DecorationNodes.DecorationNodeTypeMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						source.SkipField();
						break;
					}
				}
				if (value == null)
				{
					value = new global::Belsavel.DecorationNodes.DecorationNodeTypeMessage();
					global::ProtoBuf.ProtoReader.NoteObject(value, source);
				}
				return value;
			}
			
			/// <summary>
			/// Writes DetailsViewMessage as two optional string fields; a null text or image is
			/// omitted entirely, so the reader keeps whatever value that field already had.
			/// </summary>
			private static void Write(global::DetailsViewMessage value, global::ProtoBuf.ProtoWriter dest)
			{
				if (value.GetType() != typeof(global::DetailsViewMessage))
				{
					global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::DetailsViewMessage), value.GetType());
				}
				string strText = value.text;
				if (strText != null)
				{
					// Field 1 with the length-delimited wire type gives tag byte 10; field 2 below
					// gives (2 << 3) | 2 = 18.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.ProtoWriter.WriteString(strText, dest);
				}
				string strImage = value.image;
				if (strImage != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.ProtoWriter.WriteString(strImage, dest);
				}
			}
			
			/// <summary>
			/// Mirrors the DetailsViewMessage writer: fields 1 and 2 set text and image, and any
			/// other field is skipped.
			/// </summary>
			private static global::DetailsViewMessage Read(global::DetailsViewMessage value, global::ProtoBuf.ProtoReader source)
			{
				int num;
				while ((num = source.ReadFieldHeader()) > 0)
				{
					switch (num)
					{
					case 1:
						if (value == null)
						{
							value = new global::DetailsViewMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						{
							// Each string case has its own block so that strValue can be declared
							// again in the next case without a name clash.
							string strValue = source.ReadString();
							if (strValue != null)
							{
								value.text = strValue;
							}
						}
						break;
					case 2:
						if (value == null)
						{
							value = new global::DetailsViewMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						{
							string strValue = source.ReadString();
							if (strValue != null)
							{
								value.image = strValue;
							}
						}
						break;
					default:
						if (value == null)
						{
							value = new global::DetailsViewMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						source.SkipField();
						break;
					}
				}
				if (value == null)
				{
					value = new global::DetailsViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(value, source);
				}
				return value;
			}
			
			/// <summary>
			/// Writes the nested ChangeEventMessage as field 1 only when it is present, then always
			/// writes the four int counters as fields 2 to 5, including zeros.
			/// </summary>
			private static void Write(global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage value, global::ProtoBuf.ProtoWriter dest)
			{
				if (value.GetType() != typeof(global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage))
				{
					global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage), value.GetType());
				}
				// The nested message is written through the ChangeEventMessage overload of Write
				// inside a sub-item, so its own exact-type check applies to it as well.
				global::Belsavel.Core.ChangeEvents.ChangeEventMessage valChangeEventMessage = value.ChangeEventMessage;
				if (valChangeEventMessage != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(valChangeEventMessage, dest);
					GarnoLor.Write(valChangeEventMessage, dest);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
				// averageFrameRate and the other counters use plain Int32 varints, so negative
				// values such as a deviation of -1 cost ten bytes on the wire.
				int intAverageFrameRate = value.averageFrameRate;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(intAverageFrameRate, dest);
				int intFrameRateDeviation = value.frameRateDeviation;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(intFrameRateDeviation, dest);
				int intZoomLevel = value.zoomLevel;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(intZoomLevel, dest);
				int intNumberOfSamples = value.numberOfSamples;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(intNumberOfSamples, dest);
			}
			
			/// <summary>
			/// Reads a DevicePerformanceStatsChangeEventMessage; field 1 merges into an existing
			/// ChangeEventMessage instead of replacing it.
			/// </summary>
			private static global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage value, global::ProtoBuf.ProtoReader source)
			{
				int num;
				while ((num = source.ReadFieldHeader()) > 0)
				{
					switch (num)
					{
					case 1:
						if (value == null)
						{
							value = new global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						{
							// The current nested message is handed to its reader, so when field 1
							// appears more than once the later data is merged into the earlier
							// object instead of discarding it.
							global::Belsavel.Core.ChangeEvents.ChangeEventMessage valuechangeEventMessage = value.ChangeEventMessage;
							{
								global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
								// The sub-item token limits the nested read to the field's length,
								// so the nested reader's header loop ends at the frame boundary
								// and not at the outer message's end.
								global::Belsavel.Core.ChangeEvents.ChangeEventMessage newchangeEventMessage = GarnoLor.Read(valuechangeEventMessage, source);
								global::ProtoBuf.ProtoReader.EndSubItem(token, source);
								// The result is assigned back only when it is non-null, which also
								// covers the case where the nested reader created a new object
								// from a null starting value.
								if (newchangeEventMessage != null)
								{
									value.ChangeEventMessage = newchangeEventMessage;
								}
							}
						}
						break;
					case 2:
						if (value == null)
						{
							value = new global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						value.averageFrameRate = source.ReadInt32();
						break;
					case 3:
						if (value == null)
						{
							value = new global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						value.frameRateDeviation = source.ReadInt32();
						break;
					case 4:
						if (value == null)
						{
							value = new global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						value.zoomLevel = source.ReadInt32();
						break;
					case 5:
						if (value == null)
						{
							value = new global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						value.numberOfSamples = source.ReadInt32();
						break;
					default:
						if (value == null)
						{
							value = new global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						source.SkipField();
						break;
					}
				}
				if (value == null)
				{
					value = new global::Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage();
					global::ProtoBuf.ProtoReader.NoteObject(value, source);
				}
				return value;
			}
			
			/// <summary>
			/// Writes DialogShowTimeMessage: the name is optional and skipped when null, while
			/// shownCount and both long timings are always written.
			/// </summary>
			private static void Write(global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage value, global::ProtoBuf.ProtoWriter dest)
			{
				if (value.GetType() != typeof(global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage))
				{
					global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage), value.GetType());
				}
				string strName = value.name;
				if (strName != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.ProtoWriter.WriteString(strName, dest);
				}
				int intShownCount = value.shownCount;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(intShownCount, dest);
				// The 64-bit timings are written with WriteInt64, so a value such as 5000000000,
				// which would overflow Int32, still encodes as a single varint.
				long intAvgTime = value.avgTime;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(intAvgTime, dest);
				long intMaxTime = value.maxTime;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt64(intMaxTime, dest);
			}
			
			/// <summary>
			/// Reads DialogShowTimeMessage; fields 3 and 4 use ReadInt64 to match the 64-bit
			/// writer, so large timings survive the round trip.
			/// </summary>
			private static global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage Read(global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage value, global::ProtoBuf.ProtoReader source)
			{
				int num;
				while ((num = source.ReadFieldHeader()) > 0)
				{
					switch (num)
					{
					case 1:
						if (value == null)
						{
							value = new global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						{
							string strValue = source.ReadString();
							if (strValue != null)
							{
								value.name = strValue;
							}
						}
						break;
					case 2:
						if (value == null)
						{
							value = new global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						value.shownCount = source.ReadInt32();
						break;
					case 3:
						if (value == null)
						{
							value = new global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						// Repeated occurrences of a scalar field overwrite each other, so if field
						// 3 appears twice the last value read wins.
						value.avgTime = source.ReadInt64();
						break;
					case 4:
						if (value == null)
						{
							value = new global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						value.maxTime = source.ReadInt64();
						break;
					default:
						if (value == null)
						{
							value = new global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						source.SkipField();
						break;
					}
				}
				if (value == null)
				{
					value = new global::Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage();
					global::ProtoBuf.ProtoReader.NoteObject(value, source);
				}
				return value;
			}
			
			/// <summary>
			/// Writes DiscardStoredItemChangeEventMessage as an optional nested ChangeEventMessage
			/// in field 1, followed by itemId and quantity, which are always present.
			/// </summary>
			private static void Write(global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage value, global::ProtoBuf.ProtoWriter dest)
			{
				if (value.GetType() != typeof(global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage))
				{
					global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage), value.GetType());
				}
				global::Belsavel.Core.ChangeEvents.ChangeEventMessage valChangeEventMessage = value.ChangeEventMessage;
				if (valChangeEventMessage != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(valChangeEventMessage, dest);
					GarnoLor.Write(valChangeEventMessage, dest);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
				// itemId and quantity are written even when zero, so the reader always sets both
				// fields when the data comes from this writer.
				int intItemId = value.itemId;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(intItemId, dest);
				int intQuantity = value.quantity;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(intQuantity, dest);
			}
			
			/// <summary>
			/// Reads DiscardStoredItemChangeEventMessage with the same merge rule for the nested
			/// change event as the performance-stats reader.
			/// </summary>
			private static global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage value, global::ProtoBuf.ProtoReader source)
			{
				int num;
				while ((num = source.ReadFieldHeader()) > 0)
				{
					switch (num)
					{
					case 1:
						if (value == null)
						{
							value = new global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						{
							global::Belsavel.Core.ChangeEvents.ChangeEventMessage valuechangeEventMessage = value.ChangeEventMessage;
							{
								global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
								global::Belsavel.Core.ChangeEvents.ChangeEventMessage newchangeEventMessage = GarnoLor.Read(valuechangeEventMessage, source);
								global::ProtoBuf.ProtoReader.EndSubItem(token, source);
								if (newchangeEventMessage != null)
								{
									value.ChangeEventMessage = newchangeEventMessage;
								}
							}
						}
						break;
					case 2:
						if (value == null)
						{
							value = new global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						// Fields 2 and 3 overwrite the instance's itemId and quantity directly,
						// with no range check, so zero or negative quantities pass through
						// unchanged.
						value.itemId = source.ReadInt32();
						break;
					case 3:
						if (value == null)
						{
							value = new global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						value.quantity = source.ReadInt32();
						break;
					default:
						if (value == null)
						{
							value = new global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						source.SkipField();
						break;
					}
				}
				if (value == null)
				{
					value = new global::Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage();
					global::ProtoBuf.ProtoReader.NoteObject(value, source);
				}
				return value;
			}
			
			/// <summary>
			/// Writes DisplayNoticeMessage: three optional strings in fields 1 to 3, each skipped
			/// when null, then flags as an always-written Int32 in field 4.
			/// </summary>
			private static void Write(global::Belsavel.DisplayNotice.DisplayNoticeMessage value, global::ProtoBuf.ProtoWriter dest)
			{
				if (value.GetType() != typeof(global::Belsavel.DisplayNotice.DisplayNoticeMessage))
				{
					global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.DisplayNotice.DisplayNoticeMessage), value.GetType());
				}
				string strRequiredVC = value.requiredVC;
				if (strRequiredVC != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.ProtoWriter.WriteString(strRequiredVC, dest);
				}
				string strAction = value.action;
				if (strAction != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.ProtoWriter.WriteString(strAction, dest);
				}
				string strIcon = value.icon;
				if (strIcon != null)
				{
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
					global::ProtoBuf.ProtoWriter.WriteString(strIcon, dest);
				}
				// flags is written as a plain Int32 varint; a flags value with the top bit set is
				// negative and therefore takes ten bytes.
				int intFlags = value.flags;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(intFlags, dest);
			}
			
			/// <summary>
			/// Reads DisplayNoticeMessage field by field; a null string read leaves the matching
			/// property untouched, and field 4 replaces flags.
			/// </summary>
			private static global::Belsavel.DisplayNotice.DisplayNoticeMessage Read(global::Belsavel.DisplayNotice.DisplayNoticeMessage value, global::ProtoBuf.ProtoReader source)
			{
				int num;
				while ((num = source.ReadFieldHeader()) > 0)
				{
					switch (num)
					{
					case 1:
						if (value == null)
						{
							value = new global::Belsavel.DisplayNotice.DisplayNoticeMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						{
							string strValue = source.ReadString();
							if (strValue != null)
							{
								value.requiredVC = strValue;
							}
						}
						break;
					case 2:
						if (value == null)
						{
							value = new global::Belsavel.DisplayNotice.DisplayNoticeMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						{
							string strValue = source.ReadString();
							if (strValue != null)
							{
								value.action = strValue;
							}
						}
						break;
					case 3:
						if (value == null)
						{
							value = new global::Belsavel.DisplayNotice.DisplayNoticeMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						{
							string strValue = source.ReadString();
							if (strValue != null)
							{
								value.icon = strValue;
							}
						}
						break;
					case 4:
						if (value == null)
						{
							value = new global::Belsavel.DisplayNotice.DisplayNoticeMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						// ReadInt32 matches the writer's WriteInt32, so every bit pattern of
						// flags, including negative ones, is restored exactly.
						value.flags = source.ReadInt32();
						break;
					default:
						if (value == null)
						{
							value = new global::Belsavel.DisplayNotice.DisplayNoticeMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						source.SkipField();
						break;
					}
				}
				if (value == null)
				{
					value = new global::Belsavel.DisplayNotice.DisplayNoticeMessage();
					global::ProtoBuf.ProtoReader.NoteObject(value, source);
				}
				return value;
			}
			
			/// <summary>
			/// Writes the displayNotices list, whose elements are typed only as object, as repeated
			/// field 1, using protobuf-net's net-object encoding for each element.
			/// </summary>
			private static void Write(global::Belsavel.DisplayNotice.DisplayNoticesMessage value, global::ProtoBuf.ProtoWriter dest)
			{
				if (value.GetType() != typeof(global::Belsavel.DisplayNotice.DisplayNoticesMessage))
				{
					global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.DisplayNotice.DisplayNoticesMessage), value.GetType());
				}
				global::System.Collections.Generic.List<object> collDisplayNotices = value.displayNotices;
				if (collDisplayNotices != null)
				{
					foreach (object itempObj in collDisplayNotices)
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
						// DynamicType has each element carry its own type information, so elements
						// of different runtime types can share one list and be rebuilt as the same
						// types on read.
						global::ProtoBuf.BclHelpers.WriteNetObject(itempObj, dest, -1, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType);
					}
				}
			}

			/// <summary>
			/// Reads the polymorphic displayNotices list, rebuilding each element from the type
			/// information stored with it.
			/// </summary>
			private static global::Belsavel.DisplayNotice.DisplayNoticesMessage Read(global::Belsavel.DisplayNotice.DisplayNoticesMessage value, global::ProtoBuf.ProtoReader source)
			{
				int num;
				while ((num = source.ReadFieldHeader()) > 0)
				{
					switch (num)
					{
					case 1:
						if (value == null)
						{
							value = new global::Belsavel.DisplayNotice.DisplayNoticesMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						{
							// Unlike the decoration-entry reader, this always starts a new list
							// and assigns it below, so a run of field-1 entries replaces any list
							// already on value instead of appending to it.
							global::System.Collections.Generic.List<object> colldisplayNotices = new global::System.Collections.Generic.List<object>();
							int readPos = source.FieldNumber;
							do
							{
								// ReadNetObject gets no existing instance or expected type and
								// depends on the stored DynamicType data to decide what each
								// element becomes.
								colldisplayNotices.Add(global::ProtoBuf.BclHelpers.ReadNetObject(null, source, -1, null, global::ProtoBuf.BclHelpers.NetObjectOptions.DynamicType));
							}
							while (source.TryReadFieldHeader(readPos));
							// The assignment happens once per run of consecutive field-1 headers,
							// after the do-while has claimed them all.
							value.displayNotices = (colldisplayNotices);
						}
						break;
					default:
						if (value == null)
						{
							value = new global::Belsavel.DisplayNotice.DisplayNoticesMessage();
							global::ProtoBuf.ProtoReader.NoteObject(value, source);
						}
						source.SkipField();
						break;
					}
				}
				if (value == null)
				{
					value = new global::Belsavel.DisplayNotice.DisplayNoticesMessage();
					global::ProtoBuf.ProtoReader.NoteObject(value, source);
				}
				return value;
			}
			
			/// <summary>
			/// Writes DownloadSampleMessage: bytesDownloaded is always written, then the two string
			/// lists are written as repeated fields 2 and 3.
			/// </summary>
			private static void Write(global::Belsavel.PerformanceTracking.ChangeEvents.DownloadSampleMessage value, global::ProtoBuf.ProtoWriter dest)
			{
				if (value.GetType() != typeof(global::Belsavel.PerformanceTracking.ChangeEvents.DownloadSampleMessage))
				{
					global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.PerformanceTracking.ChangeEvents.DownloadSampleMessage), value.GetType());
				}
				// The byte count is a plain Int32, so a value above int.MaxValue cannot be held
				// here, and a negative count is written as a ten-byte varint.
				int intBytesDownloaded = value.bytesDownloaded;
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
				global::ProtoBuf.ProtoWriter.WriteInt32(intBytesDownloaded, dest);
				// Each file name gets its own field-2 header rather than one packed block, because
				// length-delimited strings cannot be packed; a list of three names writes three
				// headers.
				global::System.Collections.Generic.List<string> collFilesDownloaded = value.filesDownloaded;
				if (collFilesDownloaded != null)
				{
					foreach (string itemstr in collFilesDownloaded)
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
						global::ProtoBuf.ProtoWriter.WriteString(itemstr, dest);
					}
				}
				// Failed downloads go to field 3 in the same way and always follow the whole of
				// field 2, so a reader that handles repeated fields as consecutive runs sees each
				// list as one run.
				global::System.Collections.Generic.List<string> collFailedDownloads = value.failedDownloads;
				if (collFailedDownloads != null)
				{
					foreach (string itemstr2 in collFailedDownloads)
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
						global::ProtoBuf.ProtoWriter.WriteString(itemstr2, dest);
					}
				}
			}
		}
}
