/*
 * Converts four game message types to and from the protobuf wire format by hand, as part of a
 * partial `TypeModel` class. Each `Write` method emits one field header and value per member, in
 * ascending field-number order. Each `Read` method loops over incoming field headers and merges
 * values into a caller-supplied object, or into one it creates. Nested messages go to other
 * `Write`/`Read` overloads of this class between matching sub-item start and end calls. A writer
 * or reader that is inside a nested message must always be closed before the parent goes on.
 */
using System;
using ProtoBuf.Meta;
using ProtoBuf;
using System.Collections.Generic;

namespace Belsavel.Core.Protobuf
{
  public sealed partial class GarnoLor : TypeModel
  {
    /// <summary>
    /// Decodes a `PuzzleItemRewardMessage`: field 1 is the item id and field 2 is the quantity,
    /// both varint ints. When `instance` is passed in, the decoded fields overwrite it in place
    /// rather than replacing it, so fields absent from the stream keep their old values.
    /// </summary>
    private static global::Belsavel.Puzzle.PuzzleItemRewardMessage Read(global::Belsavel.Puzzle.PuzzleItemRewardMessage instance, global::ProtoBuf.ProtoReader source)
    {
      int field;
      // `ReadFieldHeader` returns 0 at the end of the message or the current sub-item, which ends
      // the loop. Within a sub-item it stops at the length boundary the caller opened.
      while ((field = source.ReadFieldHeader()) > 0)
      {
        switch (field)
        {
          case 1:
            // The object is built only once the first field arrives. `NoteObject` registers it
            // with the reader before any member is filled, as each case here does, so reference
            // tracking sees the object from the start.
            if (instance == null)
            {
              global::Belsavel.Puzzle.PuzzleItemRewardMessage puzzleItemRewardMessage = new global::Belsavel.Puzzle.PuzzleItemRewardMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) puzzleItemRewardMessage, source);
              instance = puzzleItemRewardMessage;
            }
            // A repeated field number simply overwrites the value. Two field-1 entries of 7 and
            // then 9 leave `itemId` at 9.
            int itemId = source.ReadInt32();
            instance.itemId = itemId;
            continue;
          case 2:
            if (instance == null)
            {
              global::Belsavel.Puzzle.PuzzleItemRewardMessage puzzleItemRewardMessage = new global::Belsavel.Puzzle.PuzzleItemRewardMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) puzzleItemRewardMessage, source);
              instance = puzzleItemRewardMessage;
            }
            int itemQuantity = source.ReadInt32();
            instance.itemQuantity = itemQuantity;
            continue;
          // Unknown field numbers are accepted for forward compatibility. Creating the instance
          // here means even a message holding only unknown fields yields a non-null result.
          default:
            if (instance == null)
            {
              global::Belsavel.Puzzle.PuzzleItemRewardMessage puzzleItemRewardMessage = new global::Belsavel.Puzzle.PuzzleItemRewardMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) puzzleItemRewardMessage, source);
              instance = puzzleItemRewardMessage;
            }
            // `SkipField` consumes the value according to the current wire type, so the next
            // `ReadFieldHeader` starts on a field boundary.
            source.SkipField();
            continue;
        }
      }
      // An empty message (zero fields, such as a zero-length sub-item) still produces a fresh
      // default object, so this method never returns null.
      if (instance == null)
      {
        global::Belsavel.Puzzle.PuzzleItemRewardMessage puzzleItemRewardMessage = new global::Belsavel.Puzzle.PuzzleItemRewardMessage();
        global::ProtoBuf.ProtoReader.NoteObject((object) puzzleItemRewardMessage, source);
        instance = puzzleItemRewardMessage;
      }
      return instance;
    }

    /// <summary>
    /// Encodes a `PuzzleUserInfoMessage` as fields 1–10. Value-type members are written on every
    /// call, even when zero or false. Reference members (nested messages and the tutorial list) are
    /// written only when non-null, and an absent one reads back as whatever the target object
    /// already held.
    /// </summary>
    private static void Write(global::Belsavel.Core.GameContext.PuzzleUserInfoMessage instance, global::ProtoBuf.ProtoWriter dest)
    {
      // Only the exact type is accepted. A subclass instance throws rather than being written with
      // its extra members silently dropped.
      if (instance.GetType() != typeof (global::Belsavel.Core.GameContext.PuzzleUserInfoMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Core.GameContext.PuzzleUserInfoMessage), instance.GetType());
      global::Belsavel.Levels.LevelProgressDictionaryMessage levelProgress = instance.levelProgress;
      if (levelProgress != null)
      {
        // Wire type `String` marks a length-delimited field. `StartSubItem` reserves the length
        // prefix, and `EndSubItem` fills it in once the nested `Write` has emitted its bytes, so
        // the three calls must stay paired and in this order.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) levelProgress, dest);
        Write(levelProgress, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
      }
      // Scalar fields carry no default check. A false or 0 still costs a header and a one-byte
      // varint, and a reader always sees the field explicitly.
      bool isHintsEnabled = instance.isHintsEnabled;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteBoolean(isHintsEnabled, dest);
      IntToIntDictionaryMessage inventory = instance.inventory;
      if (inventory != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) inventory, dest);
        Write(inventory, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
      }
      // Negative `int` values written as a plain varint take ten bytes in standard protobuf
      // encoding. The same holds for every `WriteInt32`/`WriteInt64` in this class.
      int timeForInfiniteEnergy = instance.timeForInfiniteEnergy;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(timeForInfiniteEnergy, dest);
      int infiniteEnergyLastCheckPoint = instance.infiniteEnergyLastCheckPoint;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(infiniteEnergyLastCheckPoint, dest);
      int lastPurchaseTime = instance.lastPurchaseTime;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(lastPurchaseTime, dest);
      int numberOfTimesChangedName = instance.numberOfTimesChangedName;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(numberOfTimesChangedName, dest);
      // The list goes out unpacked: one field-8 header per element. `[3, 5]` becomes header 8, 3,
      // header 8, 5. An empty list emits nothing, so it reads back the same as a null list.
      List<int> tutorialsCompleted = instance.tutorialsCompleted;
      if (tutorialsCompleted != null)
      {
        foreach (int tutorialId in tutorialsCompleted)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteInt32(tutorialId, dest);
        }
      }
      bool receivedReplayEventInitialBonus = instance.receivedReplayEventInitialBonus;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteBoolean(receivedReplayEventInitialBonus, dest);
      // Field 10 is the last field, so returning early when it is null has the same effect as
      // skipping it. Any field added after it would need this early return turned into an `if`
      // block.
      IntToIntDictionaryMessage introDialogSeenTimes = instance.replayEventIntroDialogSeenTimes;
      if (introDialogSeenTimes == null)
        return;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.SubItemToken introDialogToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) introDialogSeenTimes, dest);
      Write(introDialogSeenTimes, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(introDialogToken, dest);
    }

    /// <summary>
    /// Decodes a `PuzzleUserInfoMessage`, merging into `instance` when one is given. Nested
    /// messages are merged into the existing child objects, and repeated ints are appended to the
    /// existing list rather than replacing it.
    /// </summary>
    private static global::Belsavel.Core.GameContext.PuzzleUserInfoMessage Read(global::Belsavel.Core.GameContext.PuzzleUserInfoMessage instance, global::ProtoBuf.ProtoReader source)
    {
      int field;
      while ((field = source.ReadFieldHeader()) > 0)
      {
        switch (field)
        {
          case 1:
            if (instance == null)
            {
              global::Belsavel.Core.GameContext.PuzzleUserInfoMessage puzzleUserInfoMessage = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) puzzleUserInfoMessage, source);
              instance = puzzleUserInfoMessage;
            }
            // The current child is passed to the nested `Read` so its contents merge with the
            // incoming bytes. This matches protobuf's rule that a repeated embedded message field
            // is merged, not overwritten.
            global::Belsavel.Levels.LevelProgressDictionaryMessage existingLevelProgress = instance.levelProgress;
            // `StartSubItem` reads the length prefix and limits the nested `Read` to those bytes.
            // `EndSubItem` checks that exactly that many were consumed and restores the outer
            // limit.
            global::ProtoBuf.SubItemToken levelProgressToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
            global::Belsavel.Levels.LevelProgressDictionaryMessage readLevelProgress = Read(existingLevelProgress, source);
            global::ProtoBuf.ProtoReader.EndSubItem(levelProgressToken, source);
            global::Belsavel.Levels.LevelProgressDictionaryMessage levelProgress = readLevelProgress;
            // A null result leaves the member as it was. Otherwise the returned object, which may
            // be the same one passed in, is stored.
            if (levelProgress == null)
              continue;
            instance.levelProgress = levelProgress;
            continue;
          case 2:
            if (instance == null)
            {
              global::Belsavel.Core.GameContext.PuzzleUserInfoMessage puzzleUserInfoMessage = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) puzzleUserInfoMessage, source);
              instance = puzzleUserInfoMessage;
            }
            bool isHintsEnabled = source.ReadBoolean();
            instance.isHintsEnabled = isHintsEnabled;
            continue;
          case 3:
            if (instance == null)
            {
              global::Belsavel.Core.GameContext.PuzzleUserInfoMessage puzzleUserInfoMessage = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) puzzleUserInfoMessage, source);
              instance = puzzleUserInfoMessage;
            }
            // The inventory and the replay-event dialog map (case 10) use the same
            // `IntToIntDictionaryMessage` overload and follow the same merge-then-assign pattern
            // as field 1.
            IntToIntDictionaryMessage existingInventory = instance.inventory;
            global::ProtoBuf.SubItemToken inventoryToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
            IntToIntDictionaryMessage readInventory = Read(existingInventory, source);
            global::ProtoBuf.ProtoReader.EndSubItem(inventoryToken, source);
            IntToIntDictionaryMessage inventory = readInventory;
            if (inventory == null)
              continue;
            instance.inventory = inventory;
            continue;
          case 4:
            if (instance == null)
            {
              global::Belsavel.Core.GameContext.PuzzleUserInfoMessage puzzleUserInfoMessage = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) puzzleUserInfoMessage, source);
              instance = puzzleUserInfoMessage;
            }
            int timeForInfiniteEnergy = source.ReadInt32();
            instance.timeForInfiniteEnergy = timeForInfiniteEnergy;
            continue;
          case 5:
            if (instance == null)
            {
              global::Belsavel.Core.GameContext.PuzzleUserInfoMessage puzzleUserInfoMessage = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) puzzleUserInfoMessage, source);
              instance = puzzleUserInfoMessage;
            }
            int infiniteEnergyLastCheckPoint = source.ReadInt32();
            instance.infiniteEnergyLastCheckPoint = infiniteEnergyLastCheckPoint;
            continue;
          case 6:
            if (instance == null)
            {
              global::Belsavel.Core.GameContext.PuzzleUserInfoMessage puzzleUserInfoMessage = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) puzzleUserInfoMessage, source);
              instance = puzzleUserInfoMessage;
            }
            int lastPurchaseTime = source.ReadInt32();
            instance.lastPurchaseTime = lastPurchaseTime;
            continue;
          case 7:
            if (instance == null)
            {
              global::Belsavel.Core.GameContext.PuzzleUserInfoMessage puzzleUserInfoMessage = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) puzzleUserInfoMessage, source);
              instance = puzzleUserInfoMessage;
            }
            int numberOfTimesChangedName = source.ReadInt32();
            instance.numberOfTimesChangedName = numberOfTimesChangedName;
            continue;
          case 8:
            if (instance == null)
            {
              global::Belsavel.Core.GameContext.PuzzleUserInfoMessage puzzleUserInfoMessage = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) puzzleUserInfoMessage, source);
              instance = puzzleUserInfoMessage;
            }
            // Tutorial ids are appended. If the object already had `[1, 2]` and the stream brings
            // 3 and 4, the result is `[1, 2, 3, 4]`. The original reference is kept so the code
            // can later tell whether a new list had to be made.
            List<int> tutorialsCompleted = instance.tutorialsCompleted;
            List<int> originalTutorials = tutorialsCompleted;
            if (tutorialsCompleted == null)
              tutorialsCompleted = new List<int>();
            List<int> readTutorials;
            // Both encodings of a repeated int are accepted. A length-delimited field is a packed
            // block of varints, and any other wire type is a single unpacked element. The matching
            // `Write` always produces the unpacked form.
            if (source.WireType == global::ProtoBuf.WireType.String)
            {
              global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
              // `HasSubValue` reports true while bytes remain inside the packed block, and reads
              // each value as a varint. An empty packed block (length 0) adds nothing.
              while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                tutorialsCompleted.Add(source.ReadInt32());
              global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
              readTutorials = tutorialsCompleted;
            }
            else
            {
              // The unpacked path reads the current element, then `TryReadFieldHeader` takes the
              // next header only if it carries the same field number. The run headers 8, 8, 9
              // consumes both 8s here and leaves 9 for the outer loop. A later, non-adjacent field
              // 8 comes back through this case and is appended as well.
              int fieldNumber = source.FieldNumber;
              do
              {
                tutorialsCompleted.Add(source.ReadInt32());
              }
              while (source.TryReadFieldHeader(fieldNumber));
              readTutorials = tutorialsCompleted;
            }
            // If the list already existed it was filled in place, so nothing needs assigning. Only
            // a newly created list is stored on the instance.
            List<int> newTutorials = (object) originalTutorials == (object) readTutorials ? null : readTutorials;
            if (newTutorials == null)
              continue;
            instance.tutorialsCompleted = newTutorials;
            continue;
          case 9:
            if (instance == null)
            {
              global::Belsavel.Core.GameContext.PuzzleUserInfoMessage puzzleUserInfoMessage = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) puzzleUserInfoMessage, source);
              instance = puzzleUserInfoMessage;
            }
            bool receivedReplayEventInitialBonus = source.ReadBoolean();
            instance.receivedReplayEventInitialBonus = receivedReplayEventInitialBonus;
            continue;
          case 10:
            if (instance == null)
            {
              global::Belsavel.Core.GameContext.PuzzleUserInfoMessage puzzleUserInfoMessage = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) puzzleUserInfoMessage, source);
              instance = puzzleUserInfoMessage;
            }
            IntToIntDictionaryMessage existingIntroDialogSeenTimes = instance.replayEventIntroDialogSeenTimes;
            global::ProtoBuf.SubItemToken introDialogToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
            IntToIntDictionaryMessage readIntroDialogSeenTimes = Read(existingIntroDialogSeenTimes, source);
            global::ProtoBuf.ProtoReader.EndSubItem(introDialogToken, source);
            IntToIntDictionaryMessage introDialogSeenTimes = readIntroDialogSeenTimes;
            if (introDialogSeenTimes == null)
              continue;
            instance.replayEventIntroDialogSeenTimes = introDialogSeenTimes;
            continue;
          // Unknown fields are skipped, as in the item-reward reader, so data from a newer schema
          // loads without error.
          default:
            if (instance == null)
            {
              global::Belsavel.Core.GameContext.PuzzleUserInfoMessage puzzleUserInfoMessage = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) puzzleUserInfoMessage, source);
              instance = puzzleUserInfoMessage;
            }
            source.SkipField();
            continue;
        }
      }
      // As in the other readers, an empty message still yields a default object instead of null.
      if (instance == null)
      {
        global::Belsavel.Core.GameContext.PuzzleUserInfoMessage puzzleUserInfoMessage = new global::Belsavel.Core.GameContext.PuzzleUserInfoMessage();
        global::ProtoBuf.ProtoReader.NoteObject((object) puzzleUserInfoMessage, source);
        instance = puzzleUserInfoMessage;
      }
      return instance;
    }

    /// <summary>
    /// Encodes a `QuestCompleteChangeEventMessage`. Field 1 holds the shared change-event data as a
    /// nested message, written only when present. Field 2 holds the quest id and is always written.
    /// </summary>
    private static void Write(global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage instance, global::ProtoBuf.ProtoWriter dest)
    {
      if (instance.GetType() != typeof (global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage), instance.GetType());
      // The base event data is stored as an embedded field (composition), not through protobuf
      // inheritance. The exact-type check above therefore still applies.
      global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = instance.ChangeEventMessage;
      if (changeEventMessage != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) changeEventMessage, dest);
        Write(changeEventMessage, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
      }
      int questId = instance.questId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(questId, dest);
    }

    /// <summary>
    /// Decodes a `QuestCompleteChangeEventMessage`, merging the nested change event into any
    /// existing one and overwriting the quest id. Unknown fields are skipped, and the result is
    /// never null.
    /// </summary>
    private static global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage instance, global::ProtoBuf.ProtoReader source)
    {
      int field;
      while ((field = source.ReadFieldHeader()) > 0)
      {
        switch (field)
        {
          case 1:
            if (instance == null)
            {
              global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage questCompleteMessage = new global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) questCompleteMessage, source);
              instance = questCompleteMessage;
            }
            // Passing the existing change event lets repeated or split occurrences of field 1
            // merge into one object rather than the last one winning.
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage existingChangeEvent = instance.ChangeEventMessage;
            global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage readChangeEvent = Read(existingChangeEvent, source);
            global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
            global::Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = readChangeEvent;
            if (changeEventMessage == null)
              continue;
            instance.ChangeEventMessage = changeEventMessage;
            continue;
          case 2:
            if (instance == null)
            {
              global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage questCompleteMessage = new global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) questCompleteMessage, source);
              instance = questCompleteMessage;
            }
            int questId = source.ReadInt32();
            instance.questId = questId;
            continue;
          default:
            if (instance == null)
            {
              global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage questCompleteMessage = new global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage();
              global::ProtoBuf.ProtoReader.NoteObject((object) questCompleteMessage, source);
              instance = questCompleteMessage;
            }
            source.SkipField();
            continue;
        }
      }
      // A zero-length message still produces an instance whose `questId` is the type's default.
      if (instance == null)
      {
        global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage questCompleteMessage = new global::Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage();
        global::ProtoBuf.ProtoReader.NoteObject((object) questCompleteMessage, source);
        instance = questCompleteMessage;
      }
      return instance;
    }

    /// <summary>
    /// Encodes a `QuestMessage` as fields 1–43 in ascending order. Strings and nested messages are
    /// emitted only when non-null. Every numeric and boolean member is emitted unconditionally, and
    /// arrays are written unpacked with one header per element.
    /// </summary>
    private static void Write(global::Belsavel.Core.GameContext.QuestMessage instance, global::ProtoBuf.ProtoWriter dest)
    {
      // Only the exact type is accepted, as in the other writers: a subclass throws instead of
      // being written partially.
      if (instance.GetType() != typeof (global::Belsavel.Core.GameContext.QuestMessage))
        global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Belsavel.Core.GameContext.QuestMessage), instance.GetType());
      int questId = instance.questId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(questId, dest);
      string title = instance.title;
      // A null string is omitted, but an empty string is still written as a zero-length field. A
      // reader can therefore tell "" apart from an absent value.
      if (title != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(title, dest);
      }
      // The parent ids (field 3) and alternate parent ids (field 4) are separate repeated fields
      // with no shared encoding. An empty array writes nothing and cannot be told apart from null
      // on the wire.
      int[] parentIds = instance.parentIds;
      if (parentIds != null)
      {
        foreach (int parentId in parentIds)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteInt32(parentId, dest);
        }
      }
      int[] orParentIds = instance.orParentIds;
      if (orParentIds != null)
      {
        foreach (int orParentId in orParentIds)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteInt32(orParentId, dest);
        }
      }
      int customType = instance.customType;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(customType, dest);
      string chainName = instance.chainName;
      if (chainName != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(chainName, dest);
      }
      int displayPriority = instance.displayPriority;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(displayPriority, dest);
      int externalPriority = instance.externalPriority;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(externalPriority, dest);
      int expirationRewardFavorCost = instance.expirationRewardFavorCost;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(expirationRewardFavorCost, dest);
      // `long` timestamps use `WriteInt64` under the same varint wire type as the 32-bit fields.
      // The reader must use the matching 64-bit read, or large values would be truncated.
      long expirationTime = instance.expirationTime;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(expirationTime, dest);
      string icon = instance.icon;
      if (icon != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(icon, dest);
      }
      int guideId = instance.guideId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(guideId, dest);
      // `short` members are widened by `WriteInt16` and sent as ordinary varints. A reader
      // expecting a 32-bit value decodes them the same way for non-negative values.
      short maxLevel = instance.maxLevel;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt16(maxLevel, dest);
      short minLevel = instance.minLevel;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt16(minLevel, dest);
      short minRating = instance.minRating;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt16(minRating, dest);
      long releaseTime = instance.releaseTime;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt64(releaseTime, dest);
      int rewardCash = instance.rewardCash;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(rewardCash, dest);
      int rewardSecondary = instance.rewardSecondary;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(rewardSecondary, dest);
      int rewardExperience = instance.rewardExperience;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(rewardExperience, dest);
      int rewardFavorPoints = instance.rewardFavorPoints;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(rewardFavorPoints, dest);
      int rewardFood = instance.rewardFood;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(rewardFood, dest);
      short rewardStars = instance.rewardStars;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt16(rewardStars, dest);
      short rewardEnergy = instance.rewardEnergy;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt16(rewardEnergy, dest);
      int rewardItemId = instance.rewardItemId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(rewardItemId, dest);
      string rewardImageName = instance.rewardImageName;
      if (rewardImageName != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(rewardImageName, dest);
      }
      bool rewardHidden = instance.rewardHidden;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteBoolean(rewardHidden, dest);
      int rewardItemQuantity = instance.rewardItemQuantity;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(rewardItemQuantity, dest);
      int rewardUnlockItemId = instance.rewardUnlockItemId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(rewardUnlockItemId, dest);
      int rewardUnlockCraftId = instance.rewardUnlockCraftId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(rewardUnlockCraftId, dest);
      int rewardUnlockExpansionId = instance.rewardUnlockExpansionId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(rewardUnlockExpansionId, dest);
      string rewardAction = instance.rewardAction;
      if (rewardAction != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(rewardAction, dest);
      }
      // Each non-null task is written as its own length-delimited field 32 through the
      // `QuestTaskMessage` overload of `Write`.
      global::Belsavel.Core.GameContext.QuestTaskMessage[] tasks = instance.tasks;
      if (tasks != null)
      {
        foreach (global::Belsavel.Core.GameContext.QuestTaskMessage task in tasks)
        {
          // Null array slots are dropped rather than encoded. A three-element array with a null in
          // the middle reads back with two tasks, so positions after the gap shift down by one.
          if (task != null)
          {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) task, dest);
            Write(task, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
          }
        }
      }
      int timeLimit = instance.timeLimit;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(33, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(timeLimit, dest);
      // The four view messages (fields 34–37) are single optional children. Each is written only
      // when set, with the usual paired sub-item calls around its own `Write` overload.
      global::DetailsViewMessage detailsView = instance.detailsView;
      if (detailsView != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(34, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) detailsView, dest);
        Write(detailsView, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
      }
      global::RewardViewMessage rewardView = instance.rewardView;
      if (rewardView != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(35, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) rewardView, dest);
        Write(rewardView, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
      }
      global::IntroViewMessage introView = instance.introView;
      if (introView != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(36, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) introView, dest);
        Write(introView, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
      }
      global::ExpirationViewMessage expirationView = instance.expirationView;
      if (expirationView != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(37, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) expirationView, dest);
        Write(expirationView, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
      }
      // Illustration views follow the same rule as tasks: each non-null entry becomes a separate
      // field-38 sub-message, and null entries vanish from the output.
      global::IllustrationViewMessage[] illustrationViews = instance.illustrationViews;
      if (illustrationViews != null)
      {
        foreach (global::IllustrationViewMessage illustrationView in illustrationViews)
        {
          if (illustrationView != null)
          {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(38, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) illustrationView, dest);
            Write(illustrationView, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, dest);
          }
        }
      }
      // Child ids go out unpacked under field 39, one header per element, like the parent id
      // arrays above.
      int[] childIds = instance.childIds;
      if (childIds != null)
      {
        foreach (int childId in childIds)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(39, global::ProtoBuf.WireType.Variant, dest);
          global::ProtoBuf.ProtoWriter.WriteInt32(childId, dest);
        }
      }
      // `flags` is written as a whole `int` with no interpretation here. Any bit meanings belong
      // to the code that reads the field.
      int flags = instance.flags;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(40, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(flags, dest);
      int mutuallyExclusiveGroupId = instance.mutuallyExclusiveGroupId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(41, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(mutuallyExclusiveGroupId, dest);
      string achievementId = instance.achievementId;
      if (achievementId != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(42, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.ProtoWriter.WriteString(achievementId, dest);
      }
      // The currency group is the last field, so the early return only skips field 43. Any field
      // added after it would need the return turned into a conditional block.
      global::Belsavel.Currency.GameCurrencyAmountGroupMessage rewardCurrencyGroup = instance.rewardCurrencyGroup;
      if (rewardCurrencyGroup == null)
        return;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(43, global::ProtoBuf.WireType.String, dest);
      // The token from `StartSubItem` must be the one passed to `EndSubItem`, so that the length
      // prefix of this field covers exactly the nested currency group's bytes.
      global::ProtoBuf.SubItemToken rewardCurrencyToken = global::ProtoBuf.ProtoWriter.StartSubItem((object) rewardCurrencyGroup, dest);
      Write(rewardCurrencyGroup, dest);
      global::ProtoBuf.ProtoWriter.EndSubItem(rewardCurrencyToken, dest);
    }
  }
}
