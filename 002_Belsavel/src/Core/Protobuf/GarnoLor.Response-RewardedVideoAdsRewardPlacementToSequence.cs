/*
 * Serializes and deserializes five message types in the protocol buffers wire format through
 * protobuf-net's ProtoWriter and ProtoReader: a response carrying a call result, context bytes and
 * parallel key/value arrays; a reward component; a rewarded-video config; its limiter entries; and
 * a placement-to-sequence mapping. Each type has a Write overload that emits fields in ascending
 * number order and leaves out null references, and a Read overload that loops over field headers
 * until the reader reports the end. Nested messages are framed by StartSubItem/EndSubItem and
 * passed to the Write or Read overload for their type, so the overloads call one another. Read
 * merges into the instance it receives, or creates one when given null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Belsavel.Core.Protobuf {

public sealed partial class GarnoLor : global::ProtoBuf.Meta.TypeModel {

  /// <summary>
  /// Writes the response field by field. Reference fields that are null are left out, so a reader
  /// merging into an existing instance keeps its prior value for them.
  /// </summary>
  private static void Write(Belsavel.Core.API.ResponseMessage message, ProtoWriter writer) {
    // Only an instance whose runtime type is exactly ResponseMessage reaches the field writes. Any
    // derived instance is handed to ThrowUnexpectedSubtype with both types.
    if(message.GetType() != typeof(Belsavel.Core.API.ResponseMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.Core.API.ResponseMessage), message.GetType());
    if (message.callResult != null) {
      // A nested message is length-delimited. The header goes first, then StartSubItem opens the
      // length-prefixed body, the Write overload for the call result fills it, and EndSubItem
      // closes it. Each token must be ended exactly once, in nesting order.
      ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
      SubItemToken token_s8 = ProtoWriter.StartSubItem(message.callResult, writer);
      Write(message.callResult, writer);
      ProtoWriter.EndSubItem(token_s8, writer);
    }
    if (message.gameContext != null) {
      ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
      // The byte array is written unchanged as a length-delimited field. An empty but non-null
      // array still produces a header with length zero.
      ProtoWriter.WriteBytes(message.gameContext, writer);
    }
    if (message.patchGameContext != null) {
      ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
      ProtoWriter.WriteBytes(message.patchGameContext, writer);
    }
    if (message.modelKeys != null) {
      // Each key becomes its own field-4 entry rather than one combined block. Null keys are
      // skipped, so a reader receives only the non-null keys, in array order.
      string[] s8_modelKeys = message.modelKeys;
      foreach (string s8_modelKeys_iter in s8_modelKeys) {
        if (s8_modelKeys_iter == null)
          continue;
        ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
        ProtoWriter.WriteString(s8_modelKeys_iter, writer);
      }
    }
    if (message.modelValues != null) {
      // Values use the same per-entry scheme under field 5. Keys and values travel as two separate
      // repeated fields, so any pairing between them rests only on both arrays being written and
      // read in the same order.
      byte[][] s8_modelValues = message.modelValues;
      foreach (byte[] s8_modelValues_iter in s8_modelValues) {
        if (s8_modelValues_iter == null)
          continue;
        ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
        ProtoWriter.WriteBytes(s8_modelValues_iter, writer);
      }
    }
    if (message.patchedModelKeys != null) {
      // The patched keys and values repeat the scheme under fields 6 and 7, with the same skipping
      // of null entries.
      string[] s8_patchedModelKeys = message.patchedModelKeys;
      foreach (string s8_patchedModelKeys_iter in s8_patchedModelKeys) {
        if (s8_patchedModelKeys_iter == null)
          continue;
        ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
        ProtoWriter.WriteString(s8_patchedModelKeys_iter, writer);
      }
    }
    if (message.patchedModelValues != null) {
      byte[][] s8_patchedModelValues = message.patchedModelValues;
      foreach (byte[] s8_patchedModelValues_iter in s8_patchedModelValues) {
        if (s8_patchedModelValues_iter == null)
          continue;
        ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
        ProtoWriter.WriteBytes(s8_patchedModelValues_iter, writer);
      }
    }
  }
  /// <summary>
  /// Decodes fields into message, which may be null or an existing instance. With an existing
  /// instance the read merges: fields absent from the input keep their values, and repeated fields
  /// are appended. Returns that instance, or a newly created one.
  /// </summary>
  private static Belsavel.Core.API.ResponseMessage Read(Belsavel.Core.API.ResponseMessage message, ProtoReader reader) {
    int field;
    // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
    // loop. Fields may arrive in any order, and the same number may appear more than once.
    while((field = reader.ReadFieldHeader()) > 0) switch(field) {
      case 1: {
        // The instance is created lazily on the first field and registered with the reader through
        // NoteObject before any nested read starts. Every case and the default repeat this guard,
        // so whichever field comes first creates the instance.
        if (message == null) {
          message = new Belsavel.Core.API.ResponseMessage();
          ProtoReader.NoteObject(message, reader);
        }
        // The current call result is passed into the nested Read, so a second field-1 occurrence
        // merges into the first instead of replacing it. The result is stored only when it is
        // non-null.
        Belsavel.Core.API.CallResultMessage callResult = message.callResult;
        SubItemToken token_s8 = ProtoReader.StartSubItem(reader);
        Belsavel.Core.API.CallResultMessage s8_prop_callResult = Read(callResult, reader);
        ProtoReader.EndSubItem(token_s8, reader);
        Belsavel.Core.API.CallResultMessage _ = s8_prop_callResult;
        if (_ != null) message.callResult = _;
        break;
      }
      case 2: {
        if (message == null) {
          message = new Belsavel.Core.API.ResponseMessage();
          ProtoReader.NoteObject(message, reader);
        }
        // AppendBytes receives the existing array, so if field 2 appears more than once the later
        // bytes are joined onto what is already held rather than replacing it.
        byte[] _ = ProtoReader.AppendBytes(message.gameContext, reader);
        if (_ != null) message.gameContext = _;
        break;
      }
      case 3: {
        if (message == null) {
          message = new Belsavel.Core.API.ResponseMessage();
          ProtoReader.NoteObject(message, reader);
        }
        // Field 3 follows the same append rule as field 2.
        byte[] _ = ProtoReader.AppendBytes(message.patchGameContext, reader);
        if (_ != null) message.patchGameContext = _;
        break;
      }
      case 4: {
        if (message == null) {
          message = new Belsavel.Core.API.ResponseMessage();
          ProtoReader.NoteObject(message, reader);
        }
        string[] modelKeys = message.modelKeys;
        List<string> s8_list_modelKeys = new List<string>();
        // Records field 4 so the do-while can consume a run of consecutive field-4 entries.
        // TryReadFieldHeader advances only when the next header has that same number. Any other
        // number ends the run and is handled by the outer loop.
        int s8_list_modelKeys_field = reader.FieldNumber;
        do s8_list_modelKeys.Add(reader.ReadString());
        while (reader.TryReadFieldHeader(s8_list_modelKeys_field));
        string[] s8_arr_modelKeys = modelKeys;
          // A missing array counts as length zero, so the first run needs no special case.
          int s8_len_modelKeys = s8_arr_modelKeys == null ? 0 : s8_arr_modelKeys.Length;
          // Builds a new array with the old entries followed by the new run. Example: with 2
          // existing keys and 3 entries just read, the result has length 5, with old keys at 0 and
          // 1 and new ones at 2 to 4. A later, non-adjacent field-4 run repeats this and appends
          // again.
          string[] s8_prop_modelKeys = new string[s8_len_modelKeys + s8_list_modelKeys.Count];
          if(s8_len_modelKeys != 0) s8_arr_modelKeys.CopyTo(s8_prop_modelKeys, 0);
          s8_list_modelKeys.CopyTo(s8_prop_modelKeys, s8_len_modelKeys);
        string[] _ = s8_prop_modelKeys;
        if (_ != null) message.modelKeys = _;
        break;
      }
      case 5: {
        if (message == null) {
          message = new Belsavel.Core.API.ResponseMessage();
          ProtoReader.NoteObject(message, reader);
        }
        byte[][] modelValues = message.modelValues;
        List<byte[]> s8_list_modelValues = new List<byte[]>();
        int s8_list_modelValues_field = reader.FieldNumber;
        // Passing null to AppendBytes gives each value its own fresh array instead of joining it
        // onto a previous entry.
        do s8_list_modelValues.Add(ProtoReader.AppendBytes(null, reader));
        while (reader.TryReadFieldHeader(s8_list_modelValues_field));
        byte[][] s8_arr_modelValues = modelValues;
          int s8_len_modelValues = s8_arr_modelValues == null ? 0 : s8_arr_modelValues.Length;
          // The same concatenation as for keys. The new array is sized to old length plus run
          // length, and the old values are copied first.
          byte[][] s8_prop_modelValues = new byte[s8_len_modelValues + s8_list_modelValues.Count][];
          if(s8_len_modelValues != 0) s8_arr_modelValues.CopyTo(s8_prop_modelValues, 0);
          s8_list_modelValues.CopyTo(s8_prop_modelValues, s8_len_modelValues);
        byte[][] _ = s8_prop_modelValues;
        if (_ != null) message.modelValues = _;
        break;
      }
      case 6: {
        if (message == null) {
          message = new Belsavel.Core.API.ResponseMessage();
          ProtoReader.NoteObject(message, reader);
        }
        string[] patchedModelKeys = message.patchedModelKeys;
        List<string> s8_list_patchedModelKeys = new List<string>();
        int s8_list_patchedModelKeys_field = reader.FieldNumber;
        // Patched keys are collected and appended exactly as the keys in field 4 are.
        do s8_list_patchedModelKeys.Add(reader.ReadString());
        while (reader.TryReadFieldHeader(s8_list_patchedModelKeys_field));
        string[] s8_arr_patchedModelKeys = patchedModelKeys;
          int s8_len_patchedModelKeys = s8_arr_patchedModelKeys == null ? 0 : s8_arr_patchedModelKeys.Length;
          string[] s8_prop_patchedModelKeys = new string[s8_len_patchedModelKeys + s8_list_patchedModelKeys.Count];
          if(s8_len_patchedModelKeys != 0) s8_arr_patchedModelKeys.CopyTo(s8_prop_patchedModelKeys, 0);
          s8_list_patchedModelKeys.CopyTo(s8_prop_patchedModelKeys, s8_len_patchedModelKeys);
        string[] _ = s8_prop_patchedModelKeys;
        if (_ != null) message.patchedModelKeys = _;
        break;
      }
      case 7: {
        if (message == null) {
          message = new Belsavel.Core.API.ResponseMessage();
          ProtoReader.NoteObject(message, reader);
        }
        byte[][] patchedModelValues = message.patchedModelValues;
        List<byte[]> s8_list_patchedModelValues = new List<byte[]>();
        int s8_list_patchedModelValues_field = reader.FieldNumber;
        // Patched values are read one fresh array per entry and appended after any existing ones.
        do s8_list_patchedModelValues.Add(ProtoReader.AppendBytes(null, reader));
        while (reader.TryReadFieldHeader(s8_list_patchedModelValues_field));
        byte[][] s8_arr_patchedModelValues = patchedModelValues;
          int s8_len_patchedModelValues = s8_arr_patchedModelValues == null ? 0 : s8_arr_patchedModelValues.Length;
          byte[][] s8_prop_patchedModelValues = new byte[s8_len_patchedModelValues + s8_list_patchedModelValues.Count][];
          if(s8_len_patchedModelValues != 0) s8_arr_patchedModelValues.CopyTo(s8_prop_patchedModelValues, 0);
          s8_list_patchedModelValues.CopyTo(s8_prop_patchedModelValues, s8_len_patchedModelValues);
        byte[][] _ = s8_prop_patchedModelValues;
        if (_ != null) message.patchedModelValues = _;
        break;
      }
      // Unknown field numbers are skipped whole, so input carrying extra fields still decodes the
      // listed ones.
      default: {
        if (message == null) {
          message = new Belsavel.Core.API.ResponseMessage();
          ProtoReader.NoteObject(message, reader);
        }
        reader.SkipField();
        break;
      }
    }
    // Reached only when the input held no fields and no instance was passed in. The caller still
    // gets a new instance, never null.
    if (message == null) {
      message = new Belsavel.Core.API.ResponseMessage();
      ProtoReader.NoteObject(message, reader);
    }
    return message;
  }
  /// <summary>
  /// Writes the reward component. The loot key and the currency group are optional, the expansion
  /// id is written on every call, and the item list is written per element.
  /// </summary>
  private static void Write(Belsavel.EntityComponentSystem.RewardComponentMessage message, ProtoWriter writer) {
    if(message.GetType() != typeof(Belsavel.EntityComponentSystem.RewardComponentMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.EntityComponentSystem.RewardComponentMessage), message.GetType());
    if (message.lootEntryKey != null) {
      ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
      ProtoWriter.WriteString(message.lootEntryKey, writer);
    }
    // expansionId is written even when zero, unlike the reference fields. Under the protobuf int32
    // varint rules, a negative value takes ten bytes on the wire.
    int s8_prop_expansionId = message.expansionId;
    ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteInt32(s8_prop_expansionId, writer);
    if (message.gameCurrencyAmountGroupMessage != null) {
      ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
      // The currency group is framed as a field-3 sub-message and written by the overload for its
      // type.
      SubItemToken token_s8 = ProtoWriter.StartSubItem(message.gameCurrencyAmountGroupMessage, writer);
      Write(message.gameCurrencyAmountGroupMessage, writer);
      ProtoWriter.EndSubItem(token_s8, writer);
    }
    if (message.itemQuantities != null) {
      List<Belsavel.Items.ItemQuantityMessage> s8_list_itemQuantities = message.itemQuantities;
      // Each list element becomes its own length-delimited field-4 entry, in list order. An empty
      // list writes nothing, exactly as a null list does.
      foreach(Belsavel.Items.ItemQuantityMessage s8_list_iter in s8_list_itemQuantities) {
        ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
        SubItemToken token_s8 = ProtoWriter.StartSubItem(s8_list_iter, writer);
        Write(s8_list_iter, writer);
        ProtoWriter.EndSubItem(token_s8, writer);
      }
    }
  }
  private static Belsavel.EntityComponentSystem.RewardComponentMessage Read(Belsavel.EntityComponentSystem.RewardComponentMessage message, ProtoReader reader) {
    int field;
    while((field = reader.ReadFieldHeader()) > 0) switch(field) {
      case 1: {
        if (message == null) {
          message = new Belsavel.EntityComponentSystem.RewardComponentMessage();
          ProtoReader.NoteObject(message, reader);
        }
        // A repeated field 1 overwrites the earlier value, so the last occurrence wins.
        string _ = reader.ReadString();
        if (_ != null) message.lootEntryKey = _;
        break;
      }
      case 2: {
        if (message == null) {
          message = new Belsavel.EntityComponentSystem.RewardComponentMessage();
          ProtoReader.NoteObject(message, reader);
        }
        // Read as a varint int32 to match the Variant header that Write emits. A repeated
        // occurrence replaces the earlier value.
        int s8_prop_expansionId = reader.ReadInt32();
        message.expansionId = s8_prop_expansionId;
        break;
      }
      case 3: {
        if (message == null) {
          message = new Belsavel.EntityComponentSystem.RewardComponentMessage();
          ProtoReader.NoteObject(message, reader);
        }
        Belsavel.Currency.GameCurrencyAmountGroupMessage gameCurrencyAmountGroupMessage = message.gameCurrencyAmountGroupMessage;
        SubItemToken token_s8 = ProtoReader.StartSubItem(reader);
        // The existing currency group is passed in, so repeated field-3 occurrences merge into one
        // object.
        Belsavel.Currency.GameCurrencyAmountGroupMessage s8_prop_gameCurrencyAmountGroupMessage = Read(gameCurrencyAmountGroupMessage, reader);
        ProtoReader.EndSubItem(token_s8, reader);
        Belsavel.Currency.GameCurrencyAmountGroupMessage _ = s8_prop_gameCurrencyAmountGroupMessage;
        if (_ != null) message.gameCurrencyAmountGroupMessage = _;
        break;
      }
      case 4: {
        if (message == null) {
          message = new Belsavel.EntityComponentSystem.RewardComponentMessage();
          ProtoReader.NoteObject(message, reader);
        }
        List<Belsavel.Items.ItemQuantityMessage> s8_list_itemQuantities = message.itemQuantities;
        // The _w variable keeps the original list reference. A fresh list is made only when the
        // message had none, and new elements are then appended to whichever list is in use.
        List<Belsavel.Items.ItemQuantityMessage> s8_list_itemQuantities_w = s8_list_itemQuantities;
        if (s8_list_itemQuantities == null) s8_list_itemQuantities = new List<Belsavel.Items.ItemQuantityMessage>();
        int s8_list_itemQuantities_field = reader.FieldNumber;
        do {
          List<Belsavel.Items.ItemQuantityMessage> s8_list_itemQuantities_target = s8_list_itemQuantities;
          SubItemToken token_s8 = ProtoReader.StartSubItem(reader);
          // Each element starts from null, so every entry produces a new ItemQuantityMessage
          // rather than merging into an earlier one.
          Belsavel.Items.ItemQuantityMessage s8_list_iter = Read((Belsavel.Items.ItemQuantityMessage)null, reader);
          ProtoReader.EndSubItem(token_s8, reader);
          s8_list_itemQuantities_target.Add(s8_list_iter);
        } while (reader.TryReadFieldHeader(s8_list_itemQuantities_field));
        // If the list already existed it was filled in place, so the reference check yields null
        // and nothing is reassigned. Only a newly created list is stored back. Example:
        // itemQuantities is null and two entries are read, so a new two-item list is assigned to
        // the field.
        s8_list_itemQuantities_w = ReferenceEquals(s8_list_itemQuantities_w, s8_list_itemQuantities) ? null : s8_list_itemQuantities;
        if (s8_list_itemQuantities_w != null) message.itemQuantities = s8_list_itemQuantities_w;
        break;
      }
      default: {
        if (message == null) {
          message = new Belsavel.EntityComponentSystem.RewardComponentMessage();
          ProtoReader.NoteObject(message, reader);
        }
        reader.SkipField();
        break;
      }
    }
    if (message == null) {
      message = new Belsavel.EntityComponentSystem.RewardComponentMessage();
      ProtoReader.NoteObject(message, reader);
    }
    return message;
  }
  /// <summary>
  /// Writes the ad config. The three strings and the two dictionary messages are optional, the two
  /// ints are written on every call, and the limiter list is written one element at a time.
  /// </summary>
  private static void Write(Belsavel.RewardedVideoAds.RewardedVideoAdsConfigMessage message, ProtoWriter writer) {
    if(message.GetType() != typeof(Belsavel.RewardedVideoAds.RewardedVideoAdsConfigMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.RewardedVideoAds.RewardedVideoAdsConfigMessage), message.GetType());
    // Each string is written only when non-null. An empty string still produces a field with
    // length zero.
    if (message.appId != null) {
      ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
      ProtoWriter.WriteString(message.appId, writer);
    }
    if (message.clientSecurityToken != null) {
      ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
      ProtoWriter.WriteString(message.clientSecurityToken, writer);
    }
    if (message.userId != null) {
      ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
      ProtoWriter.WriteString(message.userId, writer);
    }
    // bucketId and conditionGroupId are written on every call as varints, zero included.
    int s8_prop_bucketId = message.bucketId;
    ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteInt32(s8_prop_bucketId, writer);
    int s8_prop_conditionGroupId = message.conditionGroupId;
    ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteInt32(s8_prop_conditionGroupId, writer);
    if (message.limiter != null) {
      List<Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage> s8_list_limiter = message.limiter;
      // Each limiter becomes a separate field-6 sub-message, in list order. A null list writes
      // nothing.
      foreach(Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage s8_list_iter in s8_list_limiter) {
        ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
        SubItemToken token_s8 = ProtoWriter.StartSubItem(s8_list_iter, writer);
        Write(s8_list_iter, writer);
        ProtoWriter.EndSubItem(token_s8, writer);
      }
    }
    if (message.sequences != null) {
      // The sequences dictionary message is a single field-7 sub-message, written by the overload
      // for its type.
      ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
      SubItemToken token_s8 = ProtoWriter.StartSubItem(message.sequences, writer);
      Write(message.sequences, writer);
      ProtoWriter.EndSubItem(token_s8, writer);
    }
    if (message.placements != null) {
      // The placements dictionary message is a single field-8 sub-message, framed the same way as
      // sequences.
      ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
      SubItemToken token_s8 = ProtoWriter.StartSubItem(message.placements, writer);
      Write(message.placements, writer);
      ProtoWriter.EndSubItem(token_s8, writer);
    }
  }
  /// <summary>
  /// Decodes a config. Strings and ints follow last-wins rules, limiters append to the existing
  /// list, and the two dictionary messages merge into the instances already held.
  /// </summary>
  private static Belsavel.RewardedVideoAds.RewardedVideoAdsConfigMessage Read(Belsavel.RewardedVideoAds.RewardedVideoAdsConfigMessage message, ProtoReader reader) {
    int field;
    while((field = reader.ReadFieldHeader()) > 0) switch(field) {
      case 1: {
        if (message == null) {
          message = new Belsavel.RewardedVideoAds.RewardedVideoAdsConfigMessage();
          ProtoReader.NoteObject(message, reader);
        }
        // A repeated string field replaces the earlier value. Only a non-null result is stored.
        string _ = reader.ReadString();
        if (_ != null) message.appId = _;
        break;
      }
      case 2: {
        if (message == null) {
          message = new Belsavel.RewardedVideoAds.RewardedVideoAdsConfigMessage();
          ProtoReader.NoteObject(message, reader);
        }
        string _ = reader.ReadString();
        if (_ != null) message.clientSecurityToken = _;
        break;
      }
      case 3: {
        if (message == null) {
          message = new Belsavel.RewardedVideoAds.RewardedVideoAdsConfigMessage();
          ProtoReader.NoteObject(message, reader);
        }
        string _ = reader.ReadString();
        if (_ != null) message.userId = _;
        break;
      }
      case 4: {
        if (message == null) {
          message = new Belsavel.RewardedVideoAds.RewardedVideoAdsConfigMessage();
          ProtoReader.NoteObject(message, reader);
        }
        // Overwrites bucketId on each occurrence. Input without field 4 leaves whatever value the
        // instance already holds.
        int s8_prop_bucketId = reader.ReadInt32();
        message.bucketId = s8_prop_bucketId;
        break;
      }
      case 5: {
        if (message == null) {
          message = new Belsavel.RewardedVideoAds.RewardedVideoAdsConfigMessage();
          ProtoReader.NoteObject(message, reader);
        }
        int s8_prop_conditionGroupId = reader.ReadInt32();
        message.conditionGroupId = s8_prop_conditionGroupId;
        break;
      }
      case 6: {
        if (message == null) {
          message = new Belsavel.RewardedVideoAds.RewardedVideoAdsConfigMessage();
          ProtoReader.NoteObject(message, reader);
        }
        List<Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage> s8_list_limiter = message.limiter;
        List<Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage> s8_list_limiter_w = s8_list_limiter;
        // As with item quantities, a new list is created only when none exists, and it is stored
        // back only in that case.
        if (s8_list_limiter == null) s8_list_limiter = new List<Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage>();
        int s8_list_limiter_field = reader.FieldNumber;
        do {
          List<Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage> s8_list_limiter_target = s8_list_limiter;
          SubItemToken token_s8 = ProtoReader.StartSubItem(reader);
          // Each limiter entry is read into a new instance and appended, so duplicates in the
          // input become duplicate list entries.
          Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage s8_list_iter = Read((Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage)null, reader);
          ProtoReader.EndSubItem(token_s8, reader);
          s8_list_limiter_target.Add(s8_list_iter);
        } while (reader.TryReadFieldHeader(s8_list_limiter_field));
        // A same-reference result means the existing list was appended to in place and needs no
        // reassignment.
        s8_list_limiter_w = ReferenceEquals(s8_list_limiter_w, s8_list_limiter) ? null : s8_list_limiter;
        if (s8_list_limiter_w != null) message.limiter = s8_list_limiter_w;
        break;
      }
      case 7: {
        if (message == null) {
          message = new Belsavel.RewardedVideoAds.RewardedVideoAdsConfigMessage();
          ProtoReader.NoteObject(message, reader);
        }
        Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceIdToSequenceDictionaryMessage sequences = message.sequences;
        SubItemToken token_s8 = ProtoReader.StartSubItem(reader);
        // The existing sequences object is passed in, so its contents are merged rather than
        // replaced by repeated field-7 occurrences.
        Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceIdToSequenceDictionaryMessage s8_prop_sequences = Read(sequences, reader);
        ProtoReader.EndSubItem(token_s8, reader);
        Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceIdToSequenceDictionaryMessage _ = s8_prop_sequences;
        if (_ != null) message.sequences = _;
        break;
      }
      case 8: {
        if (message == null) {
          message = new Belsavel.RewardedVideoAds.RewardedVideoAdsConfigMessage();
          ProtoReader.NoteObject(message, reader);
        }
        Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceDictionaryMessage placements = message.placements;
        SubItemToken token_s8 = ProtoReader.StartSubItem(reader);
        // Placements merge the same way, through the Read overload for their type.
        Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceDictionaryMessage s8_prop_placements = Read(placements, reader);
        ProtoReader.EndSubItem(token_s8, reader);
        Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceDictionaryMessage _ = s8_prop_placements;
        if (_ != null) message.placements = _;
        break;
      }
      default: {
        if (message == null) {
          message = new Belsavel.RewardedVideoAds.RewardedVideoAdsConfigMessage();
          ProtoReader.NoteObject(message, reader);
        }
        reader.SkipField();
        break;
      }
    }
    if (message == null) {
      message = new Belsavel.RewardedVideoAds.RewardedVideoAdsConfigMessage();
      ProtoReader.NoteObject(message, reader);
    }
    return message;
  }
  /// <summary>
  /// Writes the two int32 counters as fields 1 and 2 on every call, since neither is optional. Zero
  /// values still appear on the wire.
  /// </summary>
  private static void Write(Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage message, ProtoWriter writer) {
    if(message.GetType() != typeof(Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage), message.GetType());
    int s8_prop_videos = message.videos;
    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteInt32(s8_prop_videos, writer);
    int s8_prop_seconds = message.seconds;
    ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteInt32(s8_prop_seconds, writer);
  }
  /// <summary>
  /// Reads the two counters with last-wins semantics. A counter missing from the input leaves
  /// whatever value the instance already holds.
  /// </summary>
  private static Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage Read(Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage message, ProtoReader reader) {
    int field;
    while((field = reader.ReadFieldHeader()) > 0) switch(field) {
      case 1: {
        if (message == null) {
          message = new Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage();
          ProtoReader.NoteObject(message, reader);
        }
        // Field 1 is read as a varint int32 and overwrites the earlier value.
        int s8_prop_videos = reader.ReadInt32();
        message.videos = s8_prop_videos;
        break;
      }
      case 2: {
        if (message == null) {
          message = new Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage();
          ProtoReader.NoteObject(message, reader);
        }
        int s8_prop_seconds = reader.ReadInt32();
        message.seconds = s8_prop_seconds;
        break;
      }
      default: {
        if (message == null) {
          message = new Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage();
          ProtoReader.NoteObject(message, reader);
        }
        // Any field other than 1 or 2 is skipped without affecting the counters.
        reader.SkipField();
        break;
      }
    }
    if (message == null) {
      message = new Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage();
      ProtoReader.NoteObject(message, reader);
    }
    return message;
  }
  /// <summary>
  /// Writes bucketId, placementId and sequenceId as fields 1 to 3, always in that order and always
  /// present, even when zero.
  /// </summary>
  private static void Write(Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage message, ProtoWriter writer) {
    if(message.GetType() != typeof(Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage)) ThrowUnexpectedSubtype(typeof(Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage), message.GetType());
    int s8_prop_bucketId = message.bucketId;
    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteInt32(s8_prop_bucketId, writer);
    int s8_prop_placementId = message.placementId;
    ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteInt32(s8_prop_placementId, writer);
    int s8_prop_sequenceId = message.sequenceId;
    ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteInt32(s8_prop_sequenceId, writer);
  }
  /// <summary>
  /// Decodes the three ids. Each occurrence overwrites the earlier one, and unknown fields are
  /// skipped.
  /// </summary>
  private static Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage Read(Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage message, ProtoReader reader) {
    int field;
    while((field = reader.ReadFieldHeader()) > 0) switch(field) {
      case 1: {
        if (message == null) {
          message = new Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage();
          ProtoReader.NoteObject(message, reader);
        }
        int s8_prop_bucketId = reader.ReadInt32();
        message.bucketId = s8_prop_bucketId;
        break;
      }
      case 2: {
        if (message == null) {
          message = new Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage();
          ProtoReader.NoteObject(message, reader);
        }
        int s8_prop_placementId = reader.ReadInt32();
        message.placementId = s8_prop_placementId;
        break;
      }
      case 3: {
        if (message == null) {
          message = new Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage();
          ProtoReader.NoteObject(message, reader);
        }
        // Field 3 is read as a varint int32, matching the header Write uses for sequenceId.
        int s8_prop_sequenceId = reader.ReadInt32();
        message.sequenceId = s8_prop_sequenceId;
        break;
      }
      default: {
        if (message == null) {
          message = new Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage();
          ProtoReader.NoteObject(message, reader);
        }
        reader.SkipField();
        break;
      }
    }
    // Empty input with no target still yields a new mapping instance, so callers never receive
    // null.
    if (message == null) {
      message = new Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage();
      ProtoReader.NoteObject(message, reader);
    }
    return message;
  }
}
}
