/*
 * Hand-written protobuf-net read and write routines for several message types, added as one part
 * of a partial TypeModel class. Each Write overload first checks that the runtime type matches
 * exactly. It then emits the fields in ascending field-number order: integers always, and
 * reference-typed fields only when they are not null. Nested messages are written as
 * length-delimited sub-items through the matching overload of the same name. Each Read overload
 * loops over field headers until the current message or sub-item ends, creating its target on
 * first need, merging into any instance passed in, and skipping unknown field numbers. The
 * SaveEditedLevelData message has only a Write routine among these.
 */
using System;
using System.Collections.Generic;
using system = global::System;
using archive = global::ProtoBuf.Meta;
namespace Belsavel.Core.Protobuf {
  public sealed partial class GarnoLor : archive::TypeModel {
    /// <summary>
    /// Serializes one reward-sequence entry as fields 1 to 6. The four int fields are written even
    /// when they hold zero. The rewardType string and the nested currency group are written only
    /// when they are not null, so a reader leaves those fields at their constructed values.
    /// </summary>
    private static void Write(global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage message, global::ProtoBuf.ProtoWriter writer) {
      // The check uses exact type equality, so an instance of any subclass is rejected through
      // ThrowUnexpectedSubtype instead of being written with only the base fields.
      if (((object) (message).GetType() != typeof(global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage)))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage), (message).GetType());
      int sequenceId = message.sequenceId;
      // Variant wire type with WriteInt32 follows the standard protobuf int32 encoding: small
      // non-negative values take one byte, and a negative value such as -1 takes ten bytes.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(sequenceId, writer);
      int sequenceIndex = message.sequenceIndex;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(sequenceIndex, writer);
      string rewardType = message.rewardType;
      if ((rewardType != null)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(rewardType, writer);
      }
      int rewardId = message.rewardId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(rewardId, writer);
      int quantity = message.quantity;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(quantity, writer);
      // The currency group is written as a length-delimited sub-item. StartSubItem and EndSubItem
      // must stay paired around the nested Write, with the same token, so that the length prefix
      // covers exactly the nested fields.
      global::Belsavel.Currency.GameCurrencyAmountGroupMessage gameCurrencyAmountGroupMessage = message.currencyRewardGroup;
      if ((gameCurrencyAmountGroupMessage != null)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(gameCurrencyAmountGroupMessage, writer);
        Write(gameCurrencyAmountGroupMessage, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    /// <summary>
    /// Deserializes an entry, either into the instance passed in (merging field by field) or, when
    /// null is passed, into a new instance. A field that appears more than once ends up holding its
    /// last value.
    /// </summary>
    private static global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage Read(global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage message, global::ProtoBuf.ProtoReader reader) {
      int field;
      // ReadFieldHeader returns zero at the end of the current message or sub-item, which ends the
      // loop. The continue statements return to this header read after each known field.
      while (((field = reader.ReadFieldHeader()) > 0)) {
        int value;
        switch (field) {
          case 1:
            // Creation is repeated in every case so that the instance exists before its first
            // field is assigned, whichever field arrives first. NoteObject registers the new
            // instance with the reader before its fields are filled.
            if (((object) message == null)) {
              global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage created = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            value = reader.ReadInt32();
            message.sequenceId = value;
            continue;
          case 2:
            if (((object) message == null)) {
              global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage created = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            value = reader.ReadInt32();
            message.sequenceIndex = value;
            continue;
          case 3:
            if (((object) message == null)) {
              global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage created = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            string rewardType = reader.ReadString();
            // A null string result leaves the existing rewardType untouched instead of clearing
            // it.
            if ((rewardType != null))
              message.rewardType = rewardType;
            continue;
          case 4:
            if (((object) message == null)) {
              global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage created = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            value = reader.ReadInt32();
            message.rewardId = value;
            continue;
          case 5:
            if (((object) message == null)) {
              global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage created = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            value = reader.ReadInt32();
            message.quantity = value;
            continue;
          case 6:
            if (((object) message == null)) {
              global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage created = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            // The existing group, possibly null, is passed into the nested Read so that fields in
            // the stream merge into it. The returned group replaces the field only when it is not
            // null.
            global::Belsavel.Currency.GameCurrencyAmountGroupMessage currentGroup = message.currencyRewardGroup;
            global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Belsavel.Currency.GameCurrencyAmountGroupMessage readGroup = Read(currentGroup, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
            global::Belsavel.Currency.GameCurrencyAmountGroupMessage currencyRewardGroup = readGroup;
            if ((currencyRewardGroup != null))
              message.currencyRewardGroup = currencyRewardGroup;
            continue;
        }
        // Field numbers outside 1 to 6 fall out of the switch. The message is still created, and
        // SkipField consumes the unknown value so that the next ReadFieldHeader starts at a real
        // header rather than in the middle of data.
        if (((object) message == null)) {
          global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage created = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          message = created;
        }
        reader.SkipField();
      }
      // Empty input with no fields still returns a new, default instance, never null.
      if (((object) message == null)) {
        global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage created = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage();
        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
        message = created;
      }
      return message;
    }
    /// <summary>
    /// Serializes a reward sequence: sequenceId and cooldown always, then every entry of rewards as
    /// a repeated, unpacked field 3. For example, a list of three entries yields three separate
    /// field-3 headers, each followed by its own length-delimited entry, in list order. A null or
    /// empty list writes nothing for field 3.
    /// </summary>
    private static void Write(global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage message, global::ProtoBuf.ProtoWriter writer) {
      if (((object) (message).GetType() != typeof(global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage)))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage), (message).GetType());
      int sequenceId = message.sequenceId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(sequenceId, writer);
      int cooldown = message.cooldown;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(cooldown, writer);
      List<global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage> rewards = message.rewards;
      if ((rewards != null))
        for (int index = 0, count = rewards.Count; index < count; ++index) {
          global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage rewardedVideoAdsRewardSequenceEntryMessage = rewards[index];
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(rewardedVideoAdsRewardSequenceEntryMessage, writer);
          Write(rewardedVideoAdsRewardSequenceEntryMessage, writer);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
    }
    /// <summary>
    /// Deserializes a reward sequence, merging into the instance passed in or into a new one, with
    /// the same creation and skipping rules as the entry reader.
    /// </summary>
    private static global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage Read(global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage message, global::ProtoBuf.ProtoReader reader) {
      int field;
      while (((field = reader.ReadFieldHeader()) > 0)) {
        int value;
        switch (field) {
          case 1:
            if (((object) message == null)) {
              global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage created = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            value = reader.ReadInt32();
            message.sequenceId = value;
            continue;
          case 2:
            if (((object) message == null)) {
              global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage created = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            value = reader.ReadInt32();
            message.cooldown = value;
            continue;
          case 3:
            if (((object) message == null)) {
              global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage created = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            // When the message already has a rewards list, decoded entries are appended to it. The
            // list is not replaced, so the merge keeps the earlier entries. A new list is made
            // only when the field is null.
            List<global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage> rewards = message.rewards;
            List<global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage> originalRewards = rewards;
            if ((rewards == null))
              rewards = new List<global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage>();
            // The current field number, 3, is stored so that TryReadFieldHeader consumes the next
            // header only when it is also field 3. Adjacent entries are then read in one pass. A
            // field 3 that appears later, after other fields, re-enters this case and appends to
            // the same list.
            value = reader.FieldNumber;
            do {
              List<global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage> rewardedVideoAdsRewardSequenceEntryMessages = rewards;
              global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
              // Each entry is read into a fresh instance (default is passed), so entries are never
              // merged into existing list items.
              global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage entry = Read(default(global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage), reader);
              global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
              rewardedVideoAdsRewardSequenceEntryMessages.Add(entry);
            }
            while (reader.TryReadFieldHeader(value));
            // Reference equality tells whether the list was already attached to the message. Only
            // a newly created list needs to be assigned. For example, with rewards null and two
            // entries in the stream, a new list of two entries is assigned. With an existing list
            // of one entry, that list simply grows to three.
            List<global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage> newRewards = object.ReferenceEquals(originalRewards, rewards) ? null : rewards;
            if (newRewards != null)
              message.rewards = newRewards;
            continue;
        }
        if (((object) message == null)) {
          global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage created = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          message = created;
        }
        reader.SkipField();
      }
      if (((object) message == null)) {
        global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage created = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage();
        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
        message = created;
      }
      return message;
    }
    /// <summary>
    /// Serializes the user views record: the nested sequences dictionary message as field 1 when
    /// not null, then each seen-video timestamp as its own unpacked varint under field 2.
    /// </summary>
    private static void Write(global::Belsavel.RewardedVideoAds.RewardedVideoAdsUserViewsMessage message, global::ProtoBuf.ProtoWriter writer) {
      if (((object) (message).GetType() != typeof(global::Belsavel.RewardedVideoAds.RewardedVideoAdsUserViewsMessage)))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.RewardedVideoAds.RewardedVideoAdsUserViewsMessage), (message).GetType());
      global::Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDictionaryMessage rewardedVideoAdsRewardSequenceDictionaryMessage = message.sequences;
      if ((rewardedVideoAdsRewardSequenceDictionaryMessage != null)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(rewardedVideoAdsRewardSequenceDictionaryMessage, writer);
        Write(rewardedVideoAdsRewardSequenceDictionaryMessage, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
      List<int> seenVideoTimestamps = message.seenVideoTimestamps;
      if ((seenVideoTimestamps != null))
        for (int index = 0, count = seenVideoTimestamps.Count; index < count; ++index) {
          int timestamp = seenVideoTimestamps[index];
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32(timestamp, writer);
        }
    }
    /// <summary>
    /// Deserializes the user views record, merging the nested dictionary and appending timestamps
    /// to any list already present.
    /// </summary>
    private static global::Belsavel.RewardedVideoAds.RewardedVideoAdsUserViewsMessage Read(global::Belsavel.RewardedVideoAds.RewardedVideoAdsUserViewsMessage message, global::ProtoBuf.ProtoReader reader) {
      int field;
      while (((field = reader.ReadFieldHeader()) > 0)) {
        switch (field) {
          case 1:
            if (((object) message == null)) {
              global::Belsavel.RewardedVideoAds.RewardedVideoAdsUserViewsMessage created = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsUserViewsMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            // The existing dictionary message is passed to the nested Read so that incoming fields
            // merge into it. A null result keeps the current value.
            global::Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDictionaryMessage currentSequences = message.sequences;
            global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDictionaryMessage readSequences = Read(currentSequences, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
            global::Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDictionaryMessage sequences = readSequences;
            if ((sequences != null))
              message.sequences = sequences;
            continue;
          case 2:
            if (((object) message == null)) {
              global::Belsavel.RewardedVideoAds.RewardedVideoAdsUserViewsMessage created = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsUserViewsMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            List<int> timestamps = message.seenVideoTimestamps;
            List<int> originalTimestamps = timestamps;
            if ((timestamps == null))
              timestamps = new List<int>();
            // Both repeated encodings are accepted. The String wire type means packed: one
            // length-delimited block of varints, read until HasSubValue reports that the block is
            // exhausted. For example, a block holding three varints adds three timestamps under a
            // single header.
            if ((reader.WireType == global::ProtoBuf.WireType.String)) {
              global::ProtoBuf.SubItemToken packedToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
              while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                timestamps.Add(reader.ReadInt32());
              global::ProtoBuf.ProtoReader.EndSubItem(packedToken, reader);
            } else {
              // Unpacked form: each value has its own field-2 header. Reading continues while the
              // next header repeats the same field number, and stops without consuming a header
              // for any other field.
              int fieldNumber = reader.FieldNumber;
              do
                timestamps.Add(reader.ReadInt32());
              while (reader.TryReadFieldHeader(fieldNumber));
            }
            // As with rewards, only a newly created list is assigned. An existing list was already
            // appended to in place.
            List<int> newTimestamps = object.ReferenceEquals(originalTimestamps, timestamps) ? null : timestamps;
            if (newTimestamps != null)
              message.seenVideoTimestamps = newTimestamps;
            continue;
        }
        if (((object) message == null)) {
          global::Belsavel.RewardedVideoAds.RewardedVideoAdsUserViewsMessage created = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsUserViewsMessage();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          message = created;
        }
        reader.SkipField();
      }
      if (((object) message == null)) {
        global::Belsavel.RewardedVideoAds.RewardedVideoAdsUserViewsMessage created = new global::Belsavel.RewardedVideoAds.RewardedVideoAdsUserViewsMessage();
        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
        message = created;
      }
      return message;
    }
    /// <summary>
    /// Serializes a reward item: the enum rewardType as field 1 and rewardValue as field 2. Before
    /// it is written, the enum is checked against an explicit set of accepted numeric values.
    /// </summary>
    private static void Write(global::Belsavel.Items.RewardItemMessage message, global::ProtoBuf.ProtoWriter writer) {
      if (((object) (message).GetType() != typeof(global::Belsavel.Items.RewardItemMessage)))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Items.RewardItemMessage), (message).GetType());
      global::Belsavel.Items.RewardItemMessage.ItemRewardType itemRewardType = message.rewardType;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      // The enum is converted to its int value for the check. Values 0 to 9 and 12 to 25 are
      // written as plain varints. For example, 12 is written as 12, while 10, 11, a negative value
      // or anything above 25 goes to ThrowEnumException.
      int rewardTypeValue = (int) itemRewardType;
      switch (rewardTypeValue) {
        case 0:
        case 1:
        case 2:
        case 3:
        case 4:
        case 5:
        case 6:
        case 7:
        case 8:
        case 9:
        case 12:
        case 13:
        case 14:
        case 15:
        case 16:
        case 17:
        case 18:
        case 19:
        case 20:
        case 21:
        case 22:
        case 23:
        case 24:
        case 25:
          global::ProtoBuf.ProtoWriter.WriteInt32(rewardTypeValue, writer);
          break;
        default:
          global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, itemRewardType);
          break;
      }
      int rewardValue = message.rewardValue;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(rewardValue, writer);
    }
    /// <summary>
    /// Deserializes a reward item, merging into the instance passed in or into a new one.
    /// </summary>
    private static global::Belsavel.Items.RewardItemMessage Read(global::Belsavel.Items.RewardItemMessage message, global::ProtoBuf.ProtoReader reader) {
      int field;
      while (((field = reader.ReadFieldHeader()) > 0)) {
        int value;
        switch (field) {
          case 1:
            if (((object) message == null)) {
              global::Belsavel.Items.RewardItemMessage created = new global::Belsavel.Items.RewardItemMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            value = reader.ReadInt32();
            // The same set of accepted values is enforced on input: an incoming 10 or 11, for
            // example, throws through the reader instead of being stored as an undefined enum
            // value. This list and the one in Write must stay identical, or a value could be
            // written and then fail to read back.
            switch (value) {
              case 0:
              case 1:
              case 2:
              case 3:
              case 4:
              case 5:
              case 6:
              case 7:
              case 8:
              case 9:
              case 12:
              case 13:
              case 14:
              case 15:
              case 16:
              case 17:
              case 18:
              case 19:
              case 20:
              case 21:
              case 22:
              case 23:
              case 24:
              case 25:
                message.rewardType = (global::Belsavel.Items.RewardItemMessage.ItemRewardType) value;
                break;
              default:
                reader.ThrowEnumException(typeof(global::Belsavel.Items.RewardItemMessage.ItemRewardType), value);
                break;
            }
            continue;
          case 2:
            if (((object) message == null)) {
              global::Belsavel.Items.RewardItemMessage created = new global::Belsavel.Items.RewardItemMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            // rewardValue is stored as read, with no range check.
            value = reader.ReadInt32();
            message.rewardValue = value;
            continue;
        }
        if (((object) message == null)) {
          global::Belsavel.Items.RewardItemMessage created = new global::Belsavel.Items.RewardItemMessage();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          message = created;
        }
        reader.SkipField();
      }
      if (((object) message == null)) {
        global::Belsavel.Items.RewardItemMessage created = new global::Belsavel.Items.RewardItemMessage();
        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
        message = created;
      }
      return message;
    }
    /// <summary>
    /// Serializes a reward view as up to three optional strings in fields 1 to 3: hint, image and
    /// text. Each is written only when it is not null.
    /// </summary>
    private static void Write(global::RewardViewMessage message, global::ProtoBuf.ProtoWriter writer) {
      if (((object) (message).GetType() != typeof(global::RewardViewMessage)))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::RewardViewMessage), (message).GetType());
      string hint = message.hint;
      if ((hint != null)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(hint, writer);
      }
      string image = message.image;
      if ((image != null)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(image, writer);
      }
      string text = message.text;
      if ((text != null)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(text, writer);
      }
    }
    /// <summary>
    /// Deserializes a reward view. One string local is reused for all three cases, and a null
    /// result leaves the corresponding field as it was.
    /// </summary>
    private static global::RewardViewMessage Read(global::RewardViewMessage message, global::ProtoBuf.ProtoReader reader) {
      int field;
      while (((field = reader.ReadFieldHeader()) > 0)) {
        string value;
        switch (field) {
          case 1:
            if (((object) message == null)) {
              global::RewardViewMessage created = new global::RewardViewMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            value = reader.ReadString();
            if ((value != null))
              message.hint = value;
            continue;
          case 2:
            if (((object) message == null)) {
              global::RewardViewMessage created = new global::RewardViewMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            value = reader.ReadString();
            if ((value != null))
              message.image = value;
            continue;
          case 3:
            if (((object) message == null)) {
              global::RewardViewMessage created = new global::RewardViewMessage();
              global::ProtoBuf.ProtoReader.NoteObject(created, reader);
              message = created;
            }
            value = reader.ReadString();
            if ((value != null))
              message.text = value;
            continue;
        }
        if (((object) message == null)) {
          global::RewardViewMessage created = new global::RewardViewMessage();
          global::ProtoBuf.ProtoReader.NoteObject(created, reader);
          message = created;
        }
        // Unknown field numbers are consumed here so that decoding can continue with the next
        // known field.
        reader.SkipField();
      }
      if (((object) message == null)) {
        global::RewardViewMessage created = new global::RewardViewMessage();
        global::ProtoBuf.ProtoReader.NoteObject(created, reader);
        message = created;
      }
      return message;
    }
    /// <summary>
    /// Serializes a save-edited-level request. It writes the nested RequestMessage as field 1
    /// through its overload, levelId always as field 2, the level bytes as field 3, and name and
    /// comments as optional strings in fields 4 and 5.
    /// </summary>
    private static void Write(global::Belsavel.Puzzle.SaveEditedLevelDataMessage message, global::ProtoBuf.ProtoWriter writer) {
      if (((object) (message).GetType() != typeof(global::Belsavel.Puzzle.SaveEditedLevelDataMessage)))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Puzzle.SaveEditedLevelDataMessage), (message).GetType());
      // A null RequestMessage omits field 1 entirely, so a reader of this message would see no
      // nested request.
      global::Belsavel.Core.API.RequestMessage requestMessage = message.RequestMessage;
      if ((requestMessage != null)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(requestMessage, writer);
        Write(requestMessage, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
      int levelId = message.levelId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(levelId, writer);
      // levelJson is written as raw length-prefixed bytes through WriteBytes. No text encoding is
      // applied, and the contents are not inspected. A null array omits field 3, while an empty
      // array is written as a zero-length field.
      byte[] levelJson = message.levelJson;
      if ((levelJson != null)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteBytes(levelJson, writer);
      }
      // name and comments use the String wire type and are skipped when null.
      string name = message.name;
      if ((name != null)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(name, writer);
      }
      string comments = message.comments;
      if ((comments != null)) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(comments, writer);
      }
    }
  }
}
