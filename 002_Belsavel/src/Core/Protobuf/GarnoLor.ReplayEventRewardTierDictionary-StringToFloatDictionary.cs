/*
 * Serializes and deserializes six dictionary message types with protobuf-net's ProtoWriter and
 * ProtoReader, each cast to ProtobufDictionary<K,V> to reach its keys and values arrays. On the
 * wire, field 1 carries every key and field 2 every value, as two separate repeated fields paired
 * only by array position. Message-typed values are nested as length-delimited sub-items, encoded
 * by the Write or Read overload for the value's type. Each Write runs BeforeProtbufSerialize
 * before it touches the arrays, and each Read runs AfterProtobufDeserialize after filling them.
 * Reads skip unknown fields, accept packed int, bool and float lists, and return a non-null object
 * even for empty input.
 */
using System;
using System.Collections.Generic;


using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf {
	public sealed partial class GarnoLor : TypeModel {
		/// <summary>
		/// All keys are written first, then all values, so the two lists are never interleaved on
		/// the wire. Example: keys ["gold","gems"] with values [A,B] become field1 "gold", field1
		/// "gems", field2 A, field2 B, and the reader rebuilds both arrays in that same order.
		/// </summary>
		static void Write(Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage obj, ProtoWriter dest) {
			((ProtobufDictionary<string,Belsavel.Puzzle.PuzzleItemRewardListMessage>)obj).BeforeProtbufSerialize();
			// Only the exact declared type is accepted; a derived instance throws through
			// ThrowUnexpectedSubtype instead of being written with this layout. By this point
			// BeforeProtbufSerialize has already run on the object.
			if(obj.GetType() != typeof(global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage), obj.GetType());
			}
			// A null keys array counts as empty, so no field 1 entries are written and the reader
			// leaves keys as the object was constructed.
			foreach(string list_item_0 in ((ProtobufDictionary<string,Belsavel.Puzzle.PuzzleItemRewardListMessage>)obj).keys ?? new string[]{}) {
				// Null string keys are skipped, because a protobuf string field has no null
				// encoding.
				if (list_item_0 == null) continue;
				// Each key gets its own header (the unpacked repeated form), and WireType.String
				// marks the length-prefixed UTF-8 text that follows.
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(list_item_0, dest);
			}
			// Values follow as field 2. A null array writes nothing, and null entries are skipped
			// one by one.
			foreach(Belsavel.Puzzle.PuzzleItemRewardListMessage list_item_0 in ((ProtobufDictionary<string,Belsavel.Puzzle.PuzzleItemRewardListMessage>)obj).values ?? new Belsavel.Puzzle.PuzzleItemRewardListMessage[]{}) {
				if (list_item_0 == null) continue;
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				// StartSubItem opens a length-delimited block for the nested message. The Write
				// overload for the value's type fills its body, and EndSubItem closes it so the
				// length prefix is settled. These three calls must stay paired and in this order,
				// or the outer stream is corrupted.
				SubItemToken token = ProtoWriter.StartSubItem(list_item_0, dest);
				Write(list_item_0, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		/// <summary>
		/// Fills obj if a caller passes one, and otherwise creates it on demand. The nested value
		/// reads further down pass null, so each value read builds a fresh instance.
		/// </summary>
		static Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage Read(Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage obj, ProtoReader source) {
			int key;
			// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends
			// the loop. Each case ends in continue so that the next header is fetched.
			while((key = source.ReadFieldHeader()) > 0) {
				switch(key) {
					case 1: {
						if(((object)obj) == null) {
							var tmp_obj_0 = new global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage();
							// The new instance is registered with the reader through NoteObject as
							// soon as it exists, before any of its fields are read. The same
							// lazy-creation guard repeats in every case, so whichever field comes
							// first builds the object.
							ProtoReader.NoteObject(tmp_obj_0, source);
							obj = tmp_obj_0;
						}
						var values_list0 = new List<string>();
						// The first key is read without a check because ReadFieldHeader already
						// consumed its header. The saved field number lets TryReadFieldHeader keep
						// pulling only the directly following field-1 entries.
						int fieldnumber0 = source.FieldNumber;
						do {values_list0.Add(source.ReadString());} while (source.TryReadFieldHeader(fieldnumber0));
						// The whole consecutive run becomes the keys array and replaces any
						// earlier one, so two separate runs of field 1 leave only the second.
						// Example: field1 "a", field1 "b", field2 X gives keys ["a","b"].
						var values_arr0 = new string[values_list0.Count];
						values_list0.CopyTo(values_arr0, 0);
						var values0 = values_arr0;
						if(values0 != null) {
							((ProtobufDictionary<string,Belsavel.Puzzle.PuzzleItemRewardListMessage>)obj).keys = values0;
						}
						continue;
					}
					// Values are gathered like keys, except that each one is a length-delimited
					// nested message, not a scalar.
					case 2: {
						if(((object)obj) == null) {
							var tmp_obj_0 = new global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage();
							ProtoReader.NoteObject(tmp_obj_0, source);
							obj = tmp_obj_0;
						}
						var values_list0 = new List<Belsavel.Puzzle.PuzzleItemRewardListMessage>();
						int fieldnumber0 = source.FieldNumber;
						// Each pass reads exactly one value, and the loop repeats while the next
						// header is also field 2.
						do {
							var tmp0 = new List<Belsavel.Puzzle.PuzzleItemRewardListMessage>();
							// StartSubItem limits the reader to this value's bytes. Read with a
							// null target then builds a new value object, and EndSubItem returns
							// to the outer message's bounds.
							var token_0 = ProtoReader.StartSubItem(source);
							Belsavel.Puzzle.PuzzleItemRewardListMessage tmp_value_0 = null;
							tmp_value_0 = Read(tmp_value_0, source);

							ProtoReader.EndSubItem(token_0, source);
							tmp0.Add(tmp_value_0);
							values_list0.AddRange(tmp0);
						} while (source.TryReadFieldHeader(fieldnumber0));
						// The collected values replace the values array. Keys and values are
						// assigned independently, so their lengths agree only when the sender
						// wrote matching counts.
						var values_arr0 = new Belsavel.Puzzle.PuzzleItemRewardListMessage[values_list0.Count];
						values_list0.CopyTo(values_arr0, 0);
						var values0 = values_arr0;
						if(values0 != null) {
							((ProtobufDictionary<string,Belsavel.Puzzle.PuzzleItemRewardListMessage>)obj).values = values0;
						}
						continue;
					}
					default: {
						if(((object)obj)== null) {
							var tmp_obj = new global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage();
							ProtoReader.NoteObject(tmp_obj, source);
							obj = tmp_obj;
						}
						// Unknown field numbers are skipped, so input that carries extra fields
						// still reads. The object is created first, so a message holding only
						// unknown fields still yields an instance.
						source.SkipField();
						continue;
					}
				}
			}
			// An empty message never enters the loop, so the instance is created here. Callers
			// therefore never receive null.
			if(((object)obj) == null) {
				var tmp0 = new global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage();
				ProtoReader.NoteObject(tmp0, source);
				obj = tmp0;
			}
			((ProtobufDictionary<string,Belsavel.Puzzle.PuzzleItemRewardListMessage>)obj).AfterProtobufDeserialize();
			// By the time the object is returned, AfterProtobufDeserialize has already run on its
			// filled keys and values arrays.
			return obj;
		}
		/// <summary>
		/// Same layout as the string-keyed writer, but the keys are int32 varints. Int keys cannot
		/// be null, so every key in the array is written.
		/// </summary>
		static void Write(Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceDictionaryMessage obj, ProtoWriter dest) {
			((ProtobufDictionary<int,Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage>)obj).BeforeProtbufSerialize();
			if(obj.GetType() != typeof(global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceDictionaryMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceDictionaryMessage), obj.GetType());
			}
			foreach(int list_item_0 in ((ProtobufDictionary<int,Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage>)obj).keys ?? new int[]{}) {
				// Keys are written unpacked, one header per key, even though Read also accepts the
				// packed form. Example: keys [3, 300] become header, 03, header, AC 02, since 300
				// needs two varint bytes.
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(list_item_0, dest);
			}
			foreach(Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage list_item_0 in ((ProtobufDictionary<int,Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage>)obj).values ?? new Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage[]{}) {
				if (list_item_0 == null) continue;
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(list_item_0, dest);
				Write(list_item_0, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		/// <summary>
		/// Mirrors the string-keyed reader, except that the int keys may arrive either packed or
		/// unpacked.
		/// </summary>
		static Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceDictionaryMessage Read(Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceDictionaryMessage obj, ProtoReader source) {
			int key;
			while((key = source.ReadFieldHeader()) > 0) {
				switch(key) {
					case 1: {
						if(((object)obj) == null) {
							var tmp_obj_0 = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceDictionaryMessage();
							ProtoReader.NoteObject(tmp_obj_0, source);
							obj = tmp_obj_0;
						}
						var values_list0 = new List<int>();
						// WireType.String on a numeric field means packed encoding: one
						// length-delimited block of back-to-back varints, read until HasSubValue
						// finds the block used up. Example: block bytes 01 02 AC 02 give keys [1,
						// 2, 300].
						if(source.WireType == WireType.String) {
							SubItemToken token_0 = ProtoReader.StartSubItem(source);
							while(ProtoReader.HasSubValue(WireType.Variant, source)) values_list0.Add(source.ReadInt32());
							ProtoReader.EndSubItem(token_0, source);
						} else {
							// In unpacked form each key has its own header, and the directly
							// following field-1 entries are gathered as for string keys.
							int fieldnumber0 = source.FieldNumber;
							do {values_list0.Add(source.ReadInt32());} while (source.TryReadFieldHeader(fieldnumber0));
						}
						// Packed and unpacked input land in the same int array, so the dictionary
						// cannot tell which encoding the sender used.
						var values_arr0 = new int[values_list0.Count];
						values_list0.CopyTo(values_arr0, 0);
						var values0 = values_arr0;
						if(values0 != null) {
							((ProtobufDictionary<int,Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage>)obj).keys = values0;
						}
						continue;
					}
					// Values here are nested messages, which are never packed, so each one is read
					// as its own sub-item.
					case 2: {
						if(((object)obj) == null) {
							var tmp_obj_0 = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceDictionaryMessage();
							ProtoReader.NoteObject(tmp_obj_0, source);
							obj = tmp_obj_0;
						}
						var values_list0 = new List<Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage>();
						int fieldnumber0 = source.FieldNumber;
						do {
							var tmp0 = new List<Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage>();
							var token_0 = ProtoReader.StartSubItem(source);
							Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage tmp_value_0 = null;
							tmp_value_0 = Read(tmp_value_0, source);

							ProtoReader.EndSubItem(token_0, source);
							tmp0.Add(tmp_value_0);
							values_list0.AddRange(tmp0);
						} while (source.TryReadFieldHeader(fieldnumber0));
						var values_arr0 = new Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage[values_list0.Count];
						values_list0.CopyTo(values_arr0, 0);
						var values0 = values_arr0;
						if(values0 != null) {
							((ProtobufDictionary<int,Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage>)obj).values = values0;
						}
						continue;
					}
					default: {
						if(((object)obj)== null) {
							var tmp_obj = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceDictionaryMessage();
							ProtoReader.NoteObject(tmp_obj, source);
							obj = tmp_obj;
						}
						source.SkipField();
						continue;
					}
				}
			}
			if(((object)obj) == null) {
				var tmp0 = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceDictionaryMessage();
				ProtoReader.NoteObject(tmp0, source);
				obj = tmp0;
			}
			((ProtobufDictionary<int,Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage>)obj).AfterProtobufDeserialize();
			return obj;
		}
		/// <summary>
		/// Same shape as the placement writer above: int32 varint keys in field 1, nested sequence
		/// messages in field 2, with null values skipped.
		/// </summary>
		static void Write(Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceIdToSequenceDictionaryMessage obj, ProtoWriter dest) {
			((ProtobufDictionary<int,Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage>)obj).BeforeProtbufSerialize();
			if(obj.GetType() != typeof(global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceIdToSequenceDictionaryMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceIdToSequenceDictionaryMessage), obj.GetType());
			}
			foreach(int list_item_0 in ((ProtobufDictionary<int,Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage>)obj).keys ?? new int[]{}) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32(list_item_0, dest);
			}
			foreach(Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage list_item_0 in ((ProtobufDictionary<int,Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage>)obj).values ?? new Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage[]{}) {
				if (list_item_0 == null) continue;
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(list_item_0, dest);
				Write(list_item_0, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		/// <summary>
		/// Reads int keys in packed or unpacked form and nested values one sub-item at a time, like
		/// the placement reader.
		/// </summary>
		static Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceIdToSequenceDictionaryMessage Read(Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceIdToSequenceDictionaryMessage obj, ProtoReader source) {
			int key;
			while((key = source.ReadFieldHeader()) > 0) {
				switch(key) {
					case 1: {
						if(((object)obj) == null) {
							var tmp_obj_0 = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceIdToSequenceDictionaryMessage();
							ProtoReader.NoteObject(tmp_obj_0, source);
							obj = tmp_obj_0;
						}
						var values_list0 = new List<int>();
						// A length-delimited field 1 is taken as a packed key block, and any other
						// wire type as single unpacked keys.
						if(source.WireType == WireType.String) {
							SubItemToken token_0 = ProtoReader.StartSubItem(source);
							while(ProtoReader.HasSubValue(WireType.Variant, source)) values_list0.Add(source.ReadInt32());
							ProtoReader.EndSubItem(token_0, source);
						} else {
							int fieldnumber0 = source.FieldNumber;
							do {values_list0.Add(source.ReadInt32());} while (source.TryReadFieldHeader(fieldnumber0));
						}
						var values_arr0 = new int[values_list0.Count];
						values_list0.CopyTo(values_arr0, 0);
						var values0 = values_arr0;
						if(values0 != null) {
							((ProtobufDictionary<int,Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage>)obj).keys = values0;
						}
						continue;
					}
					case 2: {
						if(((object)obj) == null) {
							var tmp_obj_0 = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceIdToSequenceDictionaryMessage();
							ProtoReader.NoteObject(tmp_obj_0, source);
							obj = tmp_obj_0;
						}
						var values_list0 = new List<Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage>();
						int fieldnumber0 = source.FieldNumber;
						do {
							var tmp0 = new List<Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage>();
							var token_0 = ProtoReader.StartSubItem(source);
							Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage tmp_value_0 = null;
							// The null target makes the value's Read overload create the sequence
							// object itself inside the sub-item bounds.
							tmp_value_0 = Read(tmp_value_0, source);

							ProtoReader.EndSubItem(token_0, source);
							tmp0.Add(tmp_value_0);
							values_list0.AddRange(tmp0);
						} while (source.TryReadFieldHeader(fieldnumber0));
						var values_arr0 = new Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage[values_list0.Count];
						values_list0.CopyTo(values_arr0, 0);
						var values0 = values_arr0;
						if(values0 != null) {
							((ProtobufDictionary<int,Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage>)obj).values = values0;
						}
						continue;
					}
					default: {
						if(((object)obj)== null) {
							var tmp_obj = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceIdToSequenceDictionaryMessage();
							ProtoReader.NoteObject(tmp_obj, source);
							obj = tmp_obj;
						}
						source.SkipField();
						continue;
					}
				}
			}
			if(((object)obj) == null) {
				var tmp0 = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceIdToSequenceDictionaryMessage();
				ProtoReader.NoteObject(tmp0, source);
				obj = tmp0;
			}
			((ProtobufDictionary<int,Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage>)obj).AfterProtobufDeserialize();
			return obj;
		}
		/// <summary>
		/// String keys with values of the UserStatSubkeyDictionaryMessage type, each nested as a
		/// sub-item by that type's own Write overload.
		/// </summary>
		static void Write(Belsavel.UserStat.SharedUserStatDictionaryMessage obj, ProtoWriter dest) {
			((ProtobufDictionary<string,Belsavel.UserStat.UserStatSubkeyDictionaryMessage>)obj).BeforeProtbufSerialize();
			if(obj.GetType() != typeof(global::Belsavel.UserStat.SharedUserStatDictionaryMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.UserStat.SharedUserStatDictionaryMessage), obj.GetType());
			}
			foreach(string list_item_0 in ((ProtobufDictionary<string,Belsavel.UserStat.UserStatSubkeyDictionaryMessage>)obj).keys ?? new string[]{}) {
				if (list_item_0 == null) continue;
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(list_item_0, dest);
			}
			foreach(Belsavel.UserStat.UserStatSubkeyDictionaryMessage list_item_0 in ((ProtobufDictionary<string,Belsavel.UserStat.UserStatSubkeyDictionaryMessage>)obj).values ?? new Belsavel.UserStat.UserStatSubkeyDictionaryMessage[]{}) {
				if (list_item_0 == null) continue;
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(list_item_0, dest);
				Write(list_item_0, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		/// <summary>
		/// Same flow as the reward-tier reader: a run of string keys, then nested values one
		/// sub-item at a time, with unknown fields skipped.
		/// </summary>
		static Belsavel.UserStat.SharedUserStatDictionaryMessage Read(Belsavel.UserStat.SharedUserStatDictionaryMessage obj, ProtoReader source) {
			int key;
			while((key = source.ReadFieldHeader()) > 0) {
				switch(key) {
					case 1: {
						if(((object)obj) == null) {
							var tmp_obj_0 = new global::Belsavel.UserStat.SharedUserStatDictionaryMessage();
							ProtoReader.NoteObject(tmp_obj_0, source);
							obj = tmp_obj_0;
						}
						var values_list0 = new List<string>();
						int fieldnumber0 = source.FieldNumber;
						do {values_list0.Add(source.ReadString());} while (source.TryReadFieldHeader(fieldnumber0));
						var values_arr0 = new string[values_list0.Count];
						values_list0.CopyTo(values_arr0, 0);
						var values0 = values_arr0;
						if(values0 != null) {
							((ProtobufDictionary<string,Belsavel.UserStat.UserStatSubkeyDictionaryMessage>)obj).keys = values0;
						}
						continue;
					}
					case 2: {
						if(((object)obj) == null) {
							var tmp_obj_0 = new global::Belsavel.UserStat.SharedUserStatDictionaryMessage();
							ProtoReader.NoteObject(tmp_obj_0, source);
							obj = tmp_obj_0;
						}
						var values_list0 = new List<Belsavel.UserStat.UserStatSubkeyDictionaryMessage>();
						int fieldnumber0 = source.FieldNumber;
						do {
							var tmp0 = new List<Belsavel.UserStat.UserStatSubkeyDictionaryMessage>();
							var token_0 = ProtoReader.StartSubItem(source);
							Belsavel.UserStat.UserStatSubkeyDictionaryMessage tmp_value_0 = null;
							// The nested Read runs with its own header loop, which stops at the
							// sub-item's end, not at the end of the outer message.
							tmp_value_0 = Read(tmp_value_0, source);

							ProtoReader.EndSubItem(token_0, source);
							tmp0.Add(tmp_value_0);
							values_list0.AddRange(tmp0);
						} while (source.TryReadFieldHeader(fieldnumber0));
						var values_arr0 = new Belsavel.UserStat.UserStatSubkeyDictionaryMessage[values_list0.Count];
						values_list0.CopyTo(values_arr0, 0);
						var values0 = values_arr0;
						if(values0 != null) {
							((ProtobufDictionary<string,Belsavel.UserStat.UserStatSubkeyDictionaryMessage>)obj).values = values0;
						}
						continue;
					}
					default: {
						if(((object)obj)== null) {
							var tmp_obj = new global::Belsavel.UserStat.SharedUserStatDictionaryMessage();
							ProtoReader.NoteObject(tmp_obj, source);
							obj = tmp_obj;
						}
						source.SkipField();
						continue;
					}
				}
			}
			if(((object)obj) == null) {
				var tmp0 = new global::Belsavel.UserStat.SharedUserStatDictionaryMessage();
				ProtoReader.NoteObject(tmp0, source);
				obj = tmp0;
			}
			((ProtobufDictionary<string,Belsavel.UserStat.UserStatSubkeyDictionaryMessage>)obj).AfterProtobufDeserialize();
			return obj;
		}
		/// <summary>
		/// Both sides are scalars here: string keys, and bool values written unpacked as varints, 1
		/// for true and 0 for false.
		/// </summary>
		static void Write(StringToBoolDictionaryMessage obj, ProtoWriter dest) {
			((ProtobufDictionary<string,bool>)obj).BeforeProtbufSerialize();
			if(obj.GetType() != typeof(global::StringToBoolDictionaryMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(global::StringToBoolDictionaryMessage), obj.GetType());
			}
			foreach(string list_item_0 in ((ProtobufDictionary<string,bool>)obj).keys ?? new string[]{}) {
				if (list_item_0 == null) continue;
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(list_item_0, dest);
			}
			// Bools cannot be null, so every entry of a non-null values array is written, each
			// with its own field-2 header.
			foreach(bool list_item_0 in ((ProtobufDictionary<string,bool>)obj).values ?? new bool[]{}) {
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
				ProtoWriter.WriteBoolean(list_item_0, dest);
			}
		}
		/// <summary>
		/// Reads string keys as the other string-keyed readers do. Bool values are accepted in both
		/// packed and unpacked form.
		/// </summary>
		static global::StringToBoolDictionaryMessage Read(global::StringToBoolDictionaryMessage obj, ProtoReader source) {
			int key;
			while((key = source.ReadFieldHeader()) > 0) {
				switch(key) {
					case 1: {
						if(((object)obj) == null) {
							var tmp_obj_0 = new global::StringToBoolDictionaryMessage();
							ProtoReader.NoteObject(tmp_obj_0, source);
							obj = tmp_obj_0;
						}
						var values_list0 = new List<string>();
						int fieldnumber0 = source.FieldNumber;
						do {values_list0.Add(source.ReadString());} while (source.TryReadFieldHeader(fieldnumber0));
						var values_arr0 = new string[values_list0.Count];
						values_list0.CopyTo(values_arr0, 0);
						var values0 = values_arr0;
						if(values0 != null) {
							((ProtobufDictionary<string,bool>)obj).keys = values0;
						}
						continue;
					}
					case 2: {
						if(((object)obj) == null) {
							var tmp_obj_0 = new global::StringToBoolDictionaryMessage();
							ProtoReader.NoteObject(tmp_obj_0, source);
							obj = tmp_obj_0;
						}
						var values_list0 = new List<bool>();
						// Packed bools arrive as one block of varints and are read until the block
						// is used up. Example: block bytes 01 00 01 give [true, false, true].
						if(source.WireType == WireType.String) {
							SubItemToken token_0 = ProtoReader.StartSubItem(source);
							while(ProtoReader.HasSubValue(WireType.Variant, source)) values_list0.Add(source.ReadBoolean());
							ProtoReader.EndSubItem(token_0, source);
						} else {
							int fieldnumber0 = source.FieldNumber;
							// Unpacked bools are collected while the next header stays field 2,
							// matching what the writer above emits.
							do {values_list0.Add(source.ReadBoolean());} while (source.TryReadFieldHeader(fieldnumber0));
						}
						var values_arr0 = new bool[values_list0.Count];
						values_list0.CopyTo(values_arr0, 0);
						var values0 = values_arr0;
						if(values0 != null) {
							((ProtobufDictionary<string,bool>)obj).values = values0;
						}
						continue;
					}
					default: {
						if(((object)obj)== null) {
							var tmp_obj = new global::StringToBoolDictionaryMessage();
							ProtoReader.NoteObject(tmp_obj, source);
							obj = tmp_obj;
						}
						source.SkipField();
						continue;
					}
				}
			}
			if(((object)obj) == null) {
				var tmp0 = new global::StringToBoolDictionaryMessage();
				ProtoReader.NoteObject(tmp0, source);
				obj = tmp0;
			}
			((ProtobufDictionary<string,bool>)obj).AfterProtobufDeserialize();
			return obj;
		}
		/// <summary>
		/// Same key handling as the bool writer, but float values use WireType.Fixed32, a fixed
		/// four bytes each, not varints.
		/// </summary>
		static void Write(StringToFloatDictionaryMessage obj, ProtoWriter dest) {
			((ProtobufDictionary<string,float>)obj).BeforeProtbufSerialize();
			if(obj.GetType() != typeof(global::StringToFloatDictionaryMessage)) {
				TypeModel.ThrowUnexpectedSubtype(typeof(global::StringToFloatDictionaryMessage), obj.GetType());
			}
			foreach(string list_item_0 in ((ProtobufDictionary<string,float>)obj).keys ?? new string[]{}) {
				if (list_item_0 == null) continue;
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				ProtoWriter.WriteString(list_item_0, dest);
			}
			foreach(float list_item_0 in ((ProtobufDictionary<string,float>)obj).values ?? new float[]{}) {
				// Each float gets its own one-byte header. Example: values [1.5, 2.0] produce two
				// header-plus-four-byte pairs, ten bytes in all.
				ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
				ProtoWriter.WriteSingle(list_item_0, dest);
			}
		}
		/// <summary>
		/// Reads string keys as elsewhere, and float values in either packed or unpacked form.
		/// </summary>
		static global::StringToFloatDictionaryMessage Read(global::StringToFloatDictionaryMessage obj, ProtoReader source) {
			int key;
			while((key = source.ReadFieldHeader()) > 0) {
				switch(key) {
					case 1: {
						if(((object)obj) == null) {
							var tmp_obj_0 = new global::StringToFloatDictionaryMessage();
							ProtoReader.NoteObject(tmp_obj_0, source);
							obj = tmp_obj_0;
						}
						var values_list0 = new List<string>();
						int fieldnumber0 = source.FieldNumber;
						do {values_list0.Add(source.ReadString());} while (source.TryReadFieldHeader(fieldnumber0));
						var values_arr0 = new string[values_list0.Count];
						values_list0.CopyTo(values_arr0, 0);
						var values0 = values_arr0;
						if(values0 != null) {
							((ProtobufDictionary<string,float>)obj).keys = values0;
						}
						continue;
					}
					case 2: {
						if(((object)obj) == null) {
							var tmp_obj_0 = new global::StringToFloatDictionaryMessage();
							ProtoReader.NoteObject(tmp_obj_0, source);
							obj = tmp_obj_0;
						}
						var values_list0 = new List<float>();
						// In packed form HasSubValue looks for another four-byte Fixed32 value
						// inside the block, so an 8-byte block yields exactly two floats.
						if(source.WireType == WireType.String) {
							SubItemToken token_0 = ProtoReader.StartSubItem(source);
							while(ProtoReader.HasSubValue(WireType.Fixed32, source)) values_list0.Add(source.ReadSingle());
							ProtoReader.EndSubItem(token_0, source);
						} else {
							int fieldnumber0 = source.FieldNumber;
							// Unpacked floats each carry a header, and the directly following
							// field-2 entries are gathered into one array.
							do {values_list0.Add(source.ReadSingle());} while (source.TryReadFieldHeader(fieldnumber0));
						}
						var values_arr0 = new float[values_list0.Count];
						values_list0.CopyTo(values_arr0, 0);
						var values0 = values_arr0;
						if(values0 != null) {
							((ProtobufDictionary<string,float>)obj).values = values0;
						}
						continue;
					}
					default: {
						if(((object)obj)== null) {
							var tmp_obj = new global::StringToFloatDictionaryMessage();
							ProtoReader.NoteObject(tmp_obj, source);
							obj = tmp_obj;
						}
						source.SkipField();
						continue;
					}
				}
			}
			// An empty input still yields an instance, and AfterProtobufDeserialize then runs with
			// keys and values left as constructed.
			if(((object)obj) == null) {
				var tmp0 = new global::StringToFloatDictionaryMessage();
				ProtoReader.NoteObject(tmp0, source);
				obj = tmp0;
			}
			((ProtobufDictionary<string,float>)obj).AfterProtobufDeserialize();
			return obj;
		}

	}
}
