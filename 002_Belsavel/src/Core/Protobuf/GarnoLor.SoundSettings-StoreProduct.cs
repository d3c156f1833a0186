/*
 * Encodes and decodes several game messages in the protobuf wire format, using protobuf-net's
 * low-level ProtoWriter and ProtoReader. Each Write first rejects any runtime subtype, then emits
 * fields in ascending field-number order: nested messages and strings only when non-null, numeric
 * fields every time, even at zero. Each Read loops over field headers, dispatches on the field
 * number, skips numbers it does not know, and creates its target object on first need. The
 * speed-up cooldown message is the exception: it is never created here and must be supplied.
 * Nested change events travel as length-delimited sub-items, and on read they merge into the value
 * the parent already holds.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf {
  public sealed partial class GarnoLor: TypeModel {

    /// <summary>
    /// Decodes a SoundSettingsMessage, merging into obj when one is given. The loop stops when
    /// ReadFieldHeader returns 0, which marks the end of the message or of the enclosing sub-item.
    /// Fields may arrive in any order. A repeated field number overwrites the earlier value, so the
    /// last one wins.
    /// </summary>
    private static Belsavel.Core.GameContext.SoundSettingsMessage Read(Belsavel.Core.GameContext.SoundSettingsMessage obj, ProtoReader source) {
      int f;
      while ((f = source.ReadFieldHeader()) > 0) {
        // Field 1 is the music flag and field 2 the effects flag. Any other number falls through
        // to the skip branch, so a payload from a newer schema still decodes.
        if (f != 1) {
          if (f != 2) {
            // Every branch creates the instance lazily. NoteObject registers it with the reader
            // before any field is assigned, so the registration happens at the same point
            // whichever field arrives first.
            if (obj == null) {
              Belsavel.Core.GameContext.SoundSettingsMessage soundSettingsMessage = new Belsavel.Core.GameContext.SoundSettingsMessage();
              ProtoReader.NoteObject(soundSettingsMessage, source);
              obj = soundSettingsMessage;
            }
            // SkipField consumes the unknown field's payload according to the wire type in its
            // header. Without this the next ReadFieldHeader would start reading in the middle of
            // that payload.
            source.SkipField();
          } else {
            if (obj == null) {
              Belsavel.Core.GameContext.SoundSettingsMessage soundSettingsMessage2 = new Belsavel.Core.GameContext.SoundSettingsMessage();
              ProtoReader.NoteObject(soundSettingsMessage2, source);
              obj = soundSettingsMessage2;
            }
            bool isEffectsSoundEnabled = source.ReadBoolean();
            obj.isEffectsSoundEnabled = isEffectsSoundEnabled;
          }
        } else {
          if (obj == null) {
            Belsavel.Core.GameContext.SoundSettingsMessage soundSettingsMessage3 = new Belsavel.Core.GameContext.SoundSettingsMessage();
            ProtoReader.NoteObject(soundSettingsMessage3, source);
            obj = soundSettingsMessage3;
          }
          bool isMusicSoundEnabled = source.ReadBoolean();
          obj.isMusicSoundEnabled = isMusicSoundEnabled;
        }
      }
      // With no fields at all, or on empty input, the result is still a fresh default instance and
      // never null. Fields that are absent from the payload keep whatever value obj already had.
      if (obj == null) {
        Belsavel.Core.GameContext.SoundSettingsMessage soundSettingsMessage4 = new Belsavel.Core.GameContext.SoundSettingsMessage();
        ProtoReader.NoteObject(soundSettingsMessage4, source);
        obj = soundSettingsMessage4;
      }
      return obj;
    }


    /// <summary>
    /// Writes the speed-up cooldown event as field 1, the nested base change event, then slotId as
    /// field 2 and favorCost as field 3. The Read below expects these same numbers, so renumbering
    /// one side alone breaks the round trip.
    /// </summary>
    private static void Write(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage obj, ProtoWriter dest) {
      // The check compares exact types. An instance of a derived class would otherwise be written
      // without its extra fields, so it throws instead of producing a partial message.
      if (obj.GetType() != typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage), obj.GetType());
      }
      Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
      // A null base event writes no field 1 at all. On read, ChangeEventMessage then keeps
      // whatever value the target already had.
      if (changeEventMessage != null) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        // StartSubItem and EndSubItem bracket the nested message so it goes out as one
        // length-delimited field. The token from StartSubItem must be handed to the matching
        // EndSubItem on the same writer.
        SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, dest);
        Write(changeEventMessage, dest);
        ProtoWriter.EndSubItem(token, dest);
      }
      // slotId is written even when it is 0. With slotId 3, the key is (2 << 3) | 0 = 16, so the
      // field is the two bytes 0x10 0x03.
      int slotId = obj.slotId;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      ProtoWriter.WriteInt32(slotId, dest);
      int favorCost = obj.favorCost;
      // favorCost is field 3 with key (3 << 3) | 0 = 24. As a plain Int32 varint, a negative cost
      // takes ten bytes on the wire instead of one or two.
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
      ProtoWriter.WriteInt32(favorCost, dest);
    }

    /// <summary>
    /// This type is never constructed here. Every branch throws ThrowCannotCreateInstance when obj is
    /// null, so the caller must pass an existing instance. Even an empty or unknown-only payload
    /// fails without one.
    /// </summary>
    private static Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage Read(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage obj, ProtoReader source) {
      int f;
      while ((f = source.ReadFieldHeader()) > 0) {
        // The numbers map as follows: 1 is the nested base event, 2 is slotId and 3 is favorCost.
        // Anything else is skipped once the target is known to exist.
        if (f != 1) {
          if (f != 2) {
            if (f != 3) {
              if (obj == null) {
                TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage));
                obj = null;
              }
              source.SkipField();
            } else {
              if (obj == null) {
                TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage));
                obj = null;
              }
              // A repeated field 3 overwrites the earlier value, so the last favorCost in the
              // stream is the one kept.
              int favorCost = source.ReadInt32();
              obj.favorCost = favorCost;
            }
          } else {
            if (obj == null) {
              TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage));
              obj = null;
            }
            int slotId = source.ReadInt32();
            obj.slotId = slotId;
          }
        } else {
          if (obj == null) {
            TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage));
            obj = null;
          }
          // The current base event is passed in so that the nested Read merges into it rather than
          // replacing it. Fields missing from the sub-message keep their earlier values.
          Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
          // The token bounds the nested Read to the sub-item's length. EndSubItem must follow
          // before the outer loop reads its next header.
          SubItemToken token = ProtoReader.StartSubItem(source);
          Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage2 = Read(changeEventMessage, source);
          ProtoReader.EndSubItem(token, source);
          Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage3 = changeEventMessage2;
          // The nested Read's result is assigned only when it is non-null, so an existing base
          // event is never cleared by this step.
          if (changeEventMessage3 != null) {
            obj.ChangeEventMessage = changeEventMessage3;
          }
        }
      }
      if (obj == null) {
        TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage));
        obj = null;
      }
      return obj;
    }

    /// <summary>
    /// Writes one integer and three floats as fields 1 to 4. All four are written on every call, so
    /// even an all-zero sample costs four keys plus their payloads.
    /// </summary>
    private static void Write(Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage obj, ProtoWriter dest) {
      if (obj.GetType() != typeof(Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage), obj.GetType());
      }
      // stalls uses field 1 with key (1 << 3) | 0 = 8. A count of 5 becomes the bytes 0x08 0x05.
      int stalls = obj.stalls;
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
      ProtoWriter.WriteInt32(stalls, dest);
      float stallsAvg = obj.stallsAvg;
      // The floats use Fixed32, so each takes exactly four bytes after its key. For field 2 the
      // key is (2 << 3) | 5 = 21.
      ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
      ProtoWriter.WriteSingle(stallsAvg, dest);
      float stallsMax = obj.stallsMax;
      ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest);
      ProtoWriter.WriteSingle(stallsMax, dest);
      float stallsStdDeviation = obj.stallsStdDeviation;
      ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, dest);
      ProtoWriter.WriteSingle(stallsStdDeviation, dest);
    }

    private static Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage Read(Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage obj, ProtoReader source) {
      int f;
      while ((f = source.ReadFieldHeader()) > 0) {
        // The numbers map as follows: 1 is stalls, 2 is stallsAvg, 3 is stallsMax and 4 is
        // stallsStdDeviation. Unknown numbers are skipped after the instance exists.
        if (f != 1) {
          if (f != 2) {
            if (f != 3) {
              if (f != 4) {
                if (obj == null) {
                  Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage stallSampleMessage = new Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage();
                  ProtoReader.NoteObject(stallSampleMessage, source);
                  obj = stallSampleMessage;
                }
                source.SkipField();
              } else {
                if (obj == null) {
                  Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage stallSampleMessage2 = new Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage();
                  ProtoReader.NoteObject(stallSampleMessage2, source);
                  obj = stallSampleMessage2;
                }
                float stallsStdDeviation = source.ReadSingle();
                obj.stallsStdDeviation = stallsStdDeviation;
              }
            } else {
              if (obj == null) {
                Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage stallSampleMessage3 = new Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage();
                ProtoReader.NoteObject(stallSampleMessage3, source);
                obj = stallSampleMessage3;
              }
              float stallsMax = source.ReadSingle();
              obj.stallsMax = stallsMax;
            }
          } else {
            if (obj == null) {
              Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage stallSampleMessage4 = new Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage();
              ProtoReader.NoteObject(stallSampleMessage4, source);
              obj = stallSampleMessage4;
            }
            float stallsAvg = source.ReadSingle();
            obj.stallsAvg = stallsAvg;
          }
        } else {
          if (obj == null) {
            Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage stallSampleMessage5 = new Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage();
            ProtoReader.NoteObject(stallSampleMessage5, source);
            obj = stallSampleMessage5;
          }
          int stalls = source.ReadInt32();
          obj.stalls = stalls;
        }
      }
      // Without even one header, the caller still gets a fresh sample whose fields hold their
      // defaults, never null.
      if (obj == null) {
        Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage stallSampleMessage6 = new Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage();
        ProtoReader.NoteObject(stallSampleMessage6, source);
        obj = stallSampleMessage6;
      }
      return obj;
    }

    /// <summary>
    /// Writes the start-craft event with the nested cell event as field 1 and craftId as field 2.
    /// The cell event is written by its own Write overload inside the sub-item.
    /// </summary>
    private static void Write(Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage obj, ProtoWriter dest) {
      if (obj.GetType() != typeof(Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage), obj.GetType());
      }
      Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = obj.cellChangeEventMessage;
      // A null cell event is simply left out. The reader then leaves the target's cell event as it
      // was.
      if (cellChangeEventMessage != null) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        SubItemToken token = ProtoWriter.StartSubItem(cellChangeEventMessage, dest);
        Write(cellChangeEventMessage, dest);
        ProtoWriter.EndSubItem(token, dest);
      }
      // craftId is always written. With craftId 0 the field is still the two bytes 0x10 0x00.
      int craftId = obj.craftId;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      ProtoWriter.WriteInt32(craftId, dest);
    }

    private static Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage Read(Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage obj, ProtoReader source) {
      int f;
      while ((f = source.ReadFieldHeader()) > 0) {
        // Field 1 carries the cell sub-message and field 2 carries craftId. Other numbers are
        // skipped.
        if (f != 1) {
          if (f != 2) {
            if (obj == null) {
              Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage startCraftChangeEventMessage = new Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage();
              ProtoReader.NoteObject(startCraftChangeEventMessage, source);
              obj = startCraftChangeEventMessage;
            }
            source.SkipField();
          } else {
            if (obj == null) {
              Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage startCraftChangeEventMessage2 = new Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage();
              ProtoReader.NoteObject(startCraftChangeEventMessage2, source);
              obj = startCraftChangeEventMessage2;
            }
            int craftId = source.ReadInt32();
            obj.craftId = craftId;
          }
        } else {
          if (obj == null) {
            Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage startCraftChangeEventMessage3 = new Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage();
            ProtoReader.NoteObject(startCraftChangeEventMessage3, source);
            obj = startCraftChangeEventMessage3;
          }
          // The cell sub-message merges into any cell event already present on obj.
          Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = obj.cellChangeEventMessage;
          // The token returned by StartSubItem limits the nested Read to the cell sub-message's
          // bytes. It must be closed with EndSubItem before the loop reads the next header.
          SubItemToken token = ProtoReader.StartSubItem(source);
          Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage2 = Read(cellChangeEventMessage, source);
          ProtoReader.EndSubItem(token, source);
          Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage3 = cellChangeEventMessage2;
          // The cell event is replaced only with a non-null result, so a present value is never
          // reset to null.
          if (cellChangeEventMessage3 != null) {
            obj.cellChangeEventMessage = cellChangeEventMessage3;
          }
        }
      }
      if (obj == null) {
        Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage startCraftChangeEventMessage4 = new Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage();
        ProtoReader.NoteObject(startCraftChangeEventMessage4, source);
        obj = startCraftChangeEventMessage4;
      }
      return obj;
    }

    /// <summary>
    /// Writes the start-quest event using the same layout as the speed-up event: the base event as
    /// field 1, then questId as field 2.
    /// </summary>
    private static void Write(Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage obj, ProtoWriter dest) {
      if (obj.GetType() != typeof(Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage), obj.GetType());
      }
      Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
      if (changeEventMessage != null) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, dest);
        Write(changeEventMessage, dest);
        ProtoWriter.EndSubItem(token, dest);
      }
      // questId is written even when 0, as key 16 followed by the varint value.
      int questId = obj.questId;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      ProtoWriter.WriteInt32(questId, dest);
    }

    private static Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage Read(Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage obj, ProtoReader source) {
      int f;
      while ((f = source.ReadFieldHeader()) > 0) {
        // Field 1 is the base event and field 2 is questId. Unrecognised numbers are skipped after
        // the instance has been created.
        if (f != 1) {
          if (f != 2) {
            if (obj == null) {
              Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage startQuestChangeEventMessage = new Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage();
              ProtoReader.NoteObject(startQuestChangeEventMessage, source);
              obj = startQuestChangeEventMessage;
            }
            source.SkipField();
          } else {
            if (obj == null) {
              Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage startQuestChangeEventMessage2 = new Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage();
              ProtoReader.NoteObject(startQuestChangeEventMessage2, source);
              obj = startQuestChangeEventMessage2;
            }
            int questId = source.ReadInt32();
            obj.questId = questId;
          }
        } else {
          if (obj == null) {
            Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage startQuestChangeEventMessage3 = new Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage();
            ProtoReader.NoteObject(startQuestChangeEventMessage3, source);
            obj = startQuestChangeEventMessage3;
          }
          // The existing base event is handed to the nested Read, so repeated field-1 sub-messages
          // merge into one object rather than each replacing the last.
          Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
          SubItemToken token = ProtoReader.StartSubItem(source);
          Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage2 = Read(changeEventMessage, source);
          ProtoReader.EndSubItem(token, source);
          Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage3 = changeEventMessage2;
          if (changeEventMessage3 != null) {
            obj.ChangeEventMessage = changeEventMessage3;
          }
        }
      }
      if (obj == null) {
        Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage startQuestChangeEventMessage4 = new Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage();
        ProtoReader.NoteObject(startQuestChangeEventMessage4, source);
        obj = startQuestChangeEventMessage4;
      }
      return obj;
    }

    /// <summary>
    /// Writes the storage item as a single field, capacity as field 1. A capacity of 0 still emits
    /// the two bytes 0x08 0x00.
    /// </summary>
    private static void Write(Belsavel.Items.StorageItemMessage obj, ProtoWriter dest) {
      if (obj.GetType() != typeof(Belsavel.Items.StorageItemMessage)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Items.StorageItemMessage), obj.GetType());
      }
      int capacity = obj.capacity;
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
      ProtoWriter.WriteInt32(capacity, dest);
    }

    private static Belsavel.Items.StorageItemMessage Read(Belsavel.Items.StorageItemMessage obj, ProtoReader source) {
      int f;
      while ((f = source.ReadFieldHeader()) > 0) {
        // Only field 1 is read, into capacity. Every other number is skipped, so the result
        // depends on field 1 alone.
        if (f != 1) {
          if (obj == null) {
            Belsavel.Items.StorageItemMessage storageItemMessage = new Belsavel.Items.StorageItemMessage();
            ProtoReader.NoteObject(storageItemMessage, source);
            obj = storageItemMessage;
          }
          source.SkipField();
        } else {
          if (obj == null) {
            Belsavel.Items.StorageItemMessage storageItemMessage2 = new Belsavel.Items.StorageItemMessage();
            ProtoReader.NoteObject(storageItemMessage2, source);
            obj = storageItemMessage2;
          }
          int capacity = source.ReadInt32();
          obj.capacity = capacity;
        }
      }
      if (obj == null) {
        Belsavel.Items.StorageItemMessage storageItemMessage3 = new Belsavel.Items.StorageItemMessage();
        ProtoReader.NoteObject(storageItemMessage3, source);
        obj = storageItemMessage3;
      }
      return obj;
    }

    /// <summary>
    /// Writes the store-cell event, whose only field is the nested cell event. When that event is
    /// null, nothing is written at all and the message is empty on the wire.
    /// </summary>
    private static void Write(Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage obj, ProtoWriter dest) {
      if (obj.GetType() != typeof(Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage), obj.GetType());
      }
      Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = obj.cellChangeEventMessage;
      if (cellChangeEventMessage != null) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        SubItemToken token = ProtoWriter.StartSubItem(cellChangeEventMessage, dest);
        Write(cellChangeEventMessage, dest);
        ProtoWriter.EndSubItem(token, dest);
      }
    }

    /// <summary>
    /// An empty payload, such as the one written for a null cell event, comes back as a fresh
    /// instance with no cell event set.
    /// </summary>
    private static Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage Read(Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage obj, ProtoReader source) {
      int f;
      while ((f = source.ReadFieldHeader()) > 0) {
        if (f != 1) {
          if (obj == null) {
            Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage storeCellChangeEventMessage = new Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage();
            ProtoReader.NoteObject(storeCellChangeEventMessage, source);
            obj = storeCellChangeEventMessage;
          }
          source.SkipField();
        } else {
          if (obj == null) {
            Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage storeCellChangeEventMessage2 = new Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage();
            ProtoReader.NoteObject(storeCellChangeEventMessage2, source);
            obj = storeCellChangeEventMessage2;
          }
          // The nested Read receives the current cell event and returns the merged result. The if
          // below assigns that result only when it is non-null.
          Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = obj.cellChangeEventMessage;
          SubItemToken token = ProtoReader.StartSubItem(source);
          Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage2 = Read(cellChangeEventMessage, source);
          ProtoReader.EndSubItem(token, source);
          Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage3 = cellChangeEventMessage2;
          if (cellChangeEventMessage3 != null) {
            obj.cellChangeEventMessage = cellChangeEventMessage3;
          }
        }
      }
      if (obj == null) {
        Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage storeCellChangeEventMessage3 = new Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage();
        ProtoReader.NoteObject(storeCellChangeEventMessage3, source);
        obj = storeCellChangeEventMessage3;
      }
      return obj;
    }


    /// <summary>
    /// Writes the global-craft store event as six fields. Field 1 is the nested base event, and
    /// fields 2 to 6 are craftQueueId, craftId, productItemId, productItemQuantity and slotIndex in
    /// that order.
    /// </summary>
    private static void Write(Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage obj, ProtoWriter dest) {
      if (obj.GetType() != typeof(Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage), obj.GetType());
      }
      Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
      if (changeEventMessage != null) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, dest);
        Write(changeEventMessage, dest);
        ProtoWriter.EndSubItem(token, dest);
      }
      // The five integers that follow are written whatever their value. With craftQueueId 1 and
      // the other four at 0, they take ten bytes in all: one key byte and one value byte each.
      int craftQueueId = obj.craftQueueId;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      ProtoWriter.WriteInt32(craftQueueId, dest);
      int craftId = obj.craftId;
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
      ProtoWriter.WriteInt32(craftId, dest);
      int productItemId = obj.productItemId;
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
      ProtoWriter.WriteInt32(productItemId, dest);
      int productItemQuantity = obj.productItemQuantity;
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
      ProtoWriter.WriteInt32(productItemQuantity, dest);
      int slotIndex = obj.slotIndex;
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
      ProtoWriter.WriteInt32(slotIndex, dest);
    }


    /// <summary>
    /// Decodes the six fields written above. Numbers 2 to 6 go to the integer fields in the same
    /// order as the writer, and field 1 is merged as a sub-item.
    /// </summary>
    private static Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage Read(Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage obj, ProtoReader source) {
      int f;
      while ((f = source.ReadFieldHeader()) > 0) {
        // The nested if chain acts as a switch on f. The innermost else-less branch, anything
        // outside 1 to 6, is the skip path.
        if (f != 1) {
          if (f != 2) {
            if (f != 3) {
              if (f != 4) {
                if (f != 5) {
                  if (f != 6) {
                    if (obj == null) {
                      Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage storeGlobalCraftChangeEventMessage = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage();
                      ProtoReader.NoteObject(storeGlobalCraftChangeEventMessage, source);
                      obj = storeGlobalCraftChangeEventMessage;
                    }
                    source.SkipField();
                  } else {
                    if (obj == null) {
                      Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage storeGlobalCraftChangeEventMessage2 = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage();
                      ProtoReader.NoteObject(storeGlobalCraftChangeEventMessage2, source);
                      obj = storeGlobalCraftChangeEventMessage2;
                    }
                    int slotIndex = source.ReadInt32();
                    obj.slotIndex = slotIndex;
                  }
                } else {
                  if (obj == null) {
                    Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage storeGlobalCraftChangeEventMessage3 = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage();
                    ProtoReader.NoteObject(storeGlobalCraftChangeEventMessage3, source);
                    obj = storeGlobalCraftChangeEventMessage3;
                  }
                  int productItemQuantity = source.ReadInt32();
                  obj.productItemQuantity = productItemQuantity;
                }
              } else {
                if (obj == null) {
                  Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage storeGlobalCraftChangeEventMessage4 = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage();
                  ProtoReader.NoteObject(storeGlobalCraftChangeEventMessage4, source);
                  obj = storeGlobalCraftChangeEventMessage4;
                }
                int productItemId = source.ReadInt32();
                obj.productItemId = productItemId;
              }
            } else {
              if (obj == null) {
                Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage storeGlobalCraftChangeEventMessage5 = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage();
                ProtoReader.NoteObject(storeGlobalCraftChangeEventMessage5, source);
                obj = storeGlobalCraftChangeEventMessage5;
              }
              int craftId = source.ReadInt32();
              obj.craftId = craftId;
            }
          } else {
            if (obj == null) {
              Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage storeGlobalCraftChangeEventMessage6 = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage();
              ProtoReader.NoteObject(storeGlobalCraftChangeEventMessage6, source);
              obj = storeGlobalCraftChangeEventMessage6;
            }
            int craftQueueId = source.ReadInt32();
            obj.craftQueueId = craftQueueId;
          }
        } else {
          if (obj == null) {
            Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage storeGlobalCraftChangeEventMessage7 = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage();
            ProtoReader.NoteObject(storeGlobalCraftChangeEventMessage7, source);
            obj = storeGlobalCraftChangeEventMessage7;
          }
          // The base event held by obj is passed in so that its existing fields survive unless the
          // sub-message sets them again.
          Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = obj.ChangeEventMessage;
          SubItemToken token = ProtoReader.StartSubItem(source);
          Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage2 = Read(changeEventMessage, source);
          ProtoReader.EndSubItem(token, source);
          Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage3 = changeEventMessage2;
          if (changeEventMessage3 != null) {
            obj.ChangeEventMessage = changeEventMessage3;
          }
        }
      }
      // Even when no header was read, the caller gets a new default instance rather than null.
      if (obj == null) {
        Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage storeGlobalCraftChangeEventMessage8 = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage();
        ProtoReader.NoteObject(storeGlobalCraftChangeEventMessage8, source);
        obj = storeGlobalCraftChangeEventMessage8;
      }
      return obj;
    }

    /// <summary>
    /// Writes the store product as ten fields. The string fields 1, 8 and 9 are left out when null,
    /// and the integer fields 2 to 7 and 10 are always written.
    /// </summary>
    private static void Write(Belsavel.Shop.StoreProductMessage obj, ProtoWriter dest) {
      if (obj.GetType() != typeof(Belsavel.Shop.StoreProductMessage)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Shop.StoreProductMessage), obj.GetType());
      }
      string productId = obj.productId;
      // Only null is skipped. An empty string is not null, so it is still written, as a
      // zero-length field.
      if (productId != null) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        // WriteString emits the text as UTF-8 after a length prefix. The String wire type declared
        // in the header must match, or a reader will misparse the rest of the message.
        ProtoWriter.WriteString(productId, dest);
      }
      int productType = obj.productType;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
      ProtoWriter.WriteInt32(productType, dest);
      int amount = obj.amount;
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
      ProtoWriter.WriteInt32(amount, dest);
      int priceTier = obj.priceTier;
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
      ProtoWriter.WriteInt32(priceTier, dest);
      int costPriceTier = obj.costPriceTier;
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
      ProtoWriter.WriteInt32(costPriceTier, dest);
      int discount = obj.discount;
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
      ProtoWriter.WriteInt32(discount, dest);
      // flags travels as a plain Int32 varint. If the top bit is set, the value is negative and
      // takes ten bytes.
      int flags = obj.flags;
      ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
      ProtoWriter.WriteInt32(flags, dest);
      string displayName = obj.displayName;
      if (displayName != null) {
        ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
        ProtoWriter.WriteString(displayName, dest);
      }
      string productImage = obj.productImage;
      if (productImage != null) {
        ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
        ProtoWriter.WriteString(productImage, dest);
      }
      // bannerType is field 10, so its key is (10 << 3) | 0 = 80. That still fits in one byte,
      // because keys below 128 need only one varint byte.
      int bannerType = obj.bannerType;
      ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
      ProtoWriter.WriteInt32(bannerType, dest);
    }
  }
}
