using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf {
  public sealed partial class GarnoLor: TypeModel {

    /// <summary>
    /// Decodes a SoundSettingsMessage, merging into a when one is given. The loop stops when
    /// ReadFieldHeader returns 0, which marks the end of the message or of the enclosing sub-item.
    /// Fields may arrive in any order. A repeated field number overwrites the earlier value, so the
    /// last one wins.
    /// </summary>
    private static Belsavel.Core.GameContext.SoundSettingsMessage Read(Belsavel.Core.GameContext.SoundSettingsMessage a, ProtoReader b) {
      int f;
      while ((f = b.ReadFieldHeader()) > 0) {
        if (f != 1) {
          if (f != 2) {
            // The instance is created lazily in every branch, including the skip branch. This way
            // an unknown field still yields an object. NoteObject registers it with the reader
            // before any field is assigned, so reference tracking sees the same object that gets
            // filled.
            if (a == null) {
              Belsavel.Core.GameContext.SoundSettingsMessage soundSettingsMessage = new Belsavel.Core.GameContext.SoundSettingsMessage();
              ProtoReader.NoteObject(soundSettingsMessage, b);
              a = soundSettingsMessage;
            }
            // Unknown field numbers are consumed and dropped rather than rejected. This lets
            // payloads with extra fields still decode. Skipping also keeps the reader aligned on
            // the next header.
            b.SkipField();
          } else {
            if (a == null) {
              Belsavel.Core.GameContext.SoundSettingsMessage soundSettingsMessage2 = new Belsavel.Core.GameContext.SoundSettingsMessage();
              ProtoReader.NoteObject(soundSettingsMessage2, b);
              a = soundSettingsMessage2;
            }
            // The field is read as a varint bool, where any nonzero value becomes true.
            bool isEffectsSoundEnabled = b.ReadBoolean();
            a.isEffectsSoundEnabled = isEffectsSoundEnabled;
          }
        } else {
          if (a == null) {
            Belsavel.Core.GameContext.SoundSettingsMessage soundSettingsMessage3 = new Belsavel.Core.GameContext.SoundSettingsMessage();
            ProtoReader.NoteObject(soundSettingsMessage3, b);
            a = soundSettingsMessage3;
          }
          bool isMusicSoundEnabled = b.ReadBoolean();
          a.isMusicSoundEnabled = isMusicSoundEnabled;
        }
      }
      // With no fields at all, or on empty input, the result is still a fresh default instance and
      // never null. Fields that are absent from the payload keep whatever value a already had.
      if (a == null) {
        Belsavel.Core.GameContext.SoundSettingsMessage soundSettingsMessage4 = new Belsavel.Core.GameContext.SoundSettingsMessage();
        ProtoReader.NoteObject(soundSettingsMessage4, b);
        a = soundSettingsMessage4;
      }
      return a;
    }


    /// <summary>
    /// Writes fields in ascending number order. These numbers and wire types must match the Read
    /// overload exactly, or the values land in the wrong properties. Header bytes are (field
    /// &lt;&lt; 3) | wiretype. For example, field 1 as String is 0x0A and field 2 as Variant is
    /// 0x10.
    /// </summary>
    private static void Write(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage a, ProtoWriter b) {
      // Only the exact type is accepted. A derived instance would otherwise be written with only
      // these fields and lose its own data silently, so it is rejected instead.
      if (a.GetType() != typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage), a.GetType());
      }
      Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = a.ChangeEventMessage;
      // A null nested message is omitted entirely, with no header written. A reader then keeps its
      // prior or default value. A non-null but empty one is still written as header plus length 0.
      if (changeEventMessage != null) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, b);
        // The token from StartSubItem must be handed back to EndSubItem so the writer can
        // back-fill the length prefix of the nested bytes.
        SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, b);
        Write(changeEventMessage, b);
        ProtoWriter.EndSubItem(token, b);
      }
      // Int32 fields are written unconditionally, even at 0, so a reader always overwrites them. A
      // negative value such as -1 is sign-extended as a varint and takes 10 bytes, while 0 to 127
      // take 1 byte.
      int slotId = a.slotId;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
      ProtoWriter.WriteInt32(slotId, b);
      int favorCost = a.favorCost;
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
      ProtoWriter.WriteInt32(favorCost, b);
    }

    /// <summary>
    /// This type is never constructed here. Every branch throws ThrowCannotCreateInstance when a is
    /// null, so the caller must pass an existing instance. Even an empty or unknown-only payload
    /// fails without one.
    /// </summary>
    private static Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage Read(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage a, ProtoReader b) {
      int f;
      while ((f = b.ReadFieldHeader()) > 0) {
        if (f != 1) {
          if (f != 2) {
            if (f != 3) {
              if (a == null) {
                TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage));
                a = null;
              }
              b.SkipField();
            } else {
              if (a == null) {
                TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage));
                a = null;
              }
              int favorCost = b.ReadInt32();
              a.favorCost = favorCost;
            }
          } else {
            if (a == null) {
              TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage));
              a = null;
            }
            int slotId = b.ReadInt32();
            a.slotId = slotId;
          }
        } else {
          if (a == null) {
            TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage));
            a = null;
          }
          // The existing nested value is passed into Read so the incoming sub-message merges into
          // it rather than replacing it. When the same field appears twice, the two parts combine.
          Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = a.ChangeEventMessage;
          // StartSubItem reads the length prefix and limits the nested Read to that many bytes.
          // EndSubItem must always be paired with it to restore the outer limit. Skipping the pair
          // would leave the outer loop reading inside, or past, the sub-message.
          SubItemToken token = ProtoReader.StartSubItem(b);
          Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage2 = Read(changeEventMessage, b);
          ProtoReader.EndSubItem(token, b);
          Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage3 = changeEventMessage2;
          // A null result leaves the current property untouched, so a failed nested read never
          // clears an existing value.
          if (changeEventMessage3 != null) {
            a.ChangeEventMessage = changeEventMessage3;
          }
        }
      }
      if (a == null) {
        TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage));
        a = null;
      }
      return a;
    }

    /// <summary>
    /// Writes a stall sample. Field 1 is a varint count, and fields 2 to 4 are floats.
    /// </summary>
    private static void Write(Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage a, ProtoWriter b) {
      if (a.GetType() != typeof(Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage), a.GetType());
      }
      int stalls = a.stalls;
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
      ProtoWriter.WriteInt32(stalls, b);
      float stallsAvg = a.stallsAvg;
      // Floats use Fixed32, always 4 bytes, in little-endian IEEE 754 form. With header 0x15,
      // field 2 takes 5 bytes in total. The matching Read calls ReadSingle, which expects this
      // wire type.
      ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, b);
      ProtoWriter.WriteSingle(stallsAvg, b);
      float stallsMax = a.stallsMax;
      ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, b);
      ProtoWriter.WriteSingle(stallsMax, b);
      float stallsStdDeviation = a.stallsStdDeviation;
      ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, b);
      ProtoWriter.WriteSingle(stallsStdDeviation, b);
    }

    /// <summary>
    /// Decodes a stall sample using the same lazy-create and skip-unknown rules as the other
    /// readers. Missing float fields stay 0 on a new instance.
    /// </summary>
    private static Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage Read(Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage a, ProtoReader b) {
      int f;
      while ((f = b.ReadFieldHeader()) > 0) {
        if (f != 1) {
          if (f != 2) {
            if (f != 3) {
              if (f != 4) {
                if (a == null) {
                  Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage stallSampleMessage = new Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage();
                  ProtoReader.NoteObject(stallSampleMessage, b);
                  a = stallSampleMessage;
                }
                b.SkipField();
              } else {
                if (a == null) {
                  Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage stallSampleMessage2 = new Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage();
                  ProtoReader.NoteObject(stallSampleMessage2, b);
                  a = stallSampleMessage2;
                }
                float stallsStdDeviation = b.ReadSingle();
                a.stallsStdDeviation = stallsStdDeviation;
              }
            } else {
              if (a == null) {
                Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage stallSampleMessage3 = new Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage();
                ProtoReader.NoteObject(stallSampleMessage3, b);
                a = stallSampleMessage3;
              }
              float stallsMax = b.ReadSingle();
              a.stallsMax = stallsMax;
            }
          } else {
            if (a == null) {
              Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage stallSampleMessage4 = new Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage();
              ProtoReader.NoteObject(stallSampleMessage4, b);
              a = stallSampleMessage4;
            }
            float stallsAvg = b.ReadSingle();
            a.stallsAvg = stallsAvg;
          }
        } else {
          if (a == null) {
            Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage stallSampleMessage5 = new Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage();
            ProtoReader.NoteObject(stallSampleMessage5, b);
            a = stallSampleMessage5;
          }
          int stalls = b.ReadInt32();
          a.stalls = stalls;
        }
      }
      if (a == null) {
        Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage stallSampleMessage6 = new Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage();
        ProtoReader.NoteObject(stallSampleMessage6, b);
        a = stallSampleMessage6;
      }
      return a;
    }

    /// <summary>
    /// Writes a craft-start event as a nested cell event in field 1 and a craft id in field 2.
    /// </summary>
    private static void Write(Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage a, ProtoWriter b) {
      if (a.GetType() != typeof(Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage), a.GetType());
      }
      Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = a.cellChangeEventMessage;
      if (cellChangeEventMessage != null) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, b);
        SubItemToken token = ProtoWriter.StartSubItem(cellChangeEventMessage, b);
        Write(cellChangeEventMessage, b);
        ProtoWriter.EndSubItem(token, b);
      }
      int craftId = a.craftId;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
      ProtoWriter.WriteInt32(craftId, b);
    }

    private static Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage Read(Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage a, ProtoReader b) {
      int f;
      while ((f = b.ReadFieldHeader()) > 0) {
        if (f != 1) {
          if (f != 2) {
            if (a == null) {
              Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage startCraftChangeEventMessage = new Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage();
              ProtoReader.NoteObject(startCraftChangeEventMessage, b);
              a = startCraftChangeEventMessage;
            }
            b.SkipField();
          } else {
            if (a == null) {
              Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage startCraftChangeEventMessage2 = new Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage();
              ProtoReader.NoteObject(startCraftChangeEventMessage2, b);
              a = startCraftChangeEventMessage2;
            }
            int craftId = b.ReadInt32();
            a.craftId = craftId;
          }
        } else {
          if (a == null) {
            Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage startCraftChangeEventMessage3 = new Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage();
            ProtoReader.NoteObject(startCraftChangeEventMessage3, b);
            a = startCraftChangeEventMessage3;
          }
          // The cell sub-message merges into any cell event already present on a.
          Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = a.cellChangeEventMessage;
          SubItemToken token = ProtoReader.StartSubItem(b);
          Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage2 = Read(cellChangeEventMessage, b);
          ProtoReader.EndSubItem(token, b);
          Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage3 = cellChangeEventMessage2;
          if (cellChangeEventMessage3 != null) {
            a.cellChangeEventMessage = cellChangeEventMessage3;
          }
        }
      }
      if (a == null) {
        Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage startCraftChangeEventMessage4 = new Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage();
        ProtoReader.NoteObject(startCraftChangeEventMessage4, b);
        a = startCraftChangeEventMessage4;
      }
      return a;
    }

    /// <summary>
    /// Writes a quest-start event, laid out the same as the craft-start event but wrapping a base
    /// ChangeEventMessage.
    /// </summary>
    private static void Write(Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage a, ProtoWriter b) {
      if (a.GetType() != typeof(Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage), a.GetType());
      }
      Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = a.ChangeEventMessage;
      if (changeEventMessage != null) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, b);
        SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, b);
        Write(changeEventMessage, b);
        ProtoWriter.EndSubItem(token, b);
      }
      int questId = a.questId;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
      ProtoWriter.WriteInt32(questId, b);
    }

    private static Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage Read(Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage a, ProtoReader b) {
      int f;
      while ((f = b.ReadFieldHeader()) > 0) {
        if (f != 1) {
          if (f != 2) {
            if (a == null) {
              Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage startQuestChangeEventMessage = new Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage();
              ProtoReader.NoteObject(startQuestChangeEventMessage, b);
              a = startQuestChangeEventMessage;
            }
            b.SkipField();
          } else {
            if (a == null) {
              Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage startQuestChangeEventMessage2 = new Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage();
              ProtoReader.NoteObject(startQuestChangeEventMessage2, b);
              a = startQuestChangeEventMessage2;
            }
            int questId = b.ReadInt32();
            a.questId = questId;
          }
        } else {
          if (a == null) {
            Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage startQuestChangeEventMessage3 = new Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage();
            ProtoReader.NoteObject(startQuestChangeEventMessage3, b);
            a = startQuestChangeEventMessage3;
          }
          Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = a.ChangeEventMessage;
          SubItemToken token = ProtoReader.StartSubItem(b);
          Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage2 = Read(changeEventMessage, b);
          ProtoReader.EndSubItem(token, b);
          Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage3 = changeEventMessage2;
          if (changeEventMessage3 != null) {
            a.ChangeEventMessage = changeEventMessage3;
          }
        }
      }
      if (a == null) {
        Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage startQuestChangeEventMessage4 = new Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage();
        ProtoReader.NoteObject(startQuestChangeEventMessage4, b);
        a = startQuestChangeEventMessage4;
      }
      return a;
    }

    /// <summary>
    /// Storage item carries only capacity, as field 1. It is always written, so a capacity of 0
    /// still costs 2 bytes.
    /// </summary>
    private static void Write(Belsavel.Items.StorageItemMessage a, ProtoWriter b) {
      if (a.GetType() != typeof(Belsavel.Items.StorageItemMessage)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Items.StorageItemMessage), a.GetType());
      }
      int capacity = a.capacity;
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
      ProtoWriter.WriteInt32(capacity, b);
    }

    /// <summary>
    /// Any field other than 1 is skipped. An empty payload yields an instance with its default
    /// capacity.
    /// </summary>
    private static Belsavel.Items.StorageItemMessage Read(Belsavel.Items.StorageItemMessage a, ProtoReader b) {
      int f;
      while ((f = b.ReadFieldHeader()) > 0) {
        if (f != 1) {
          if (a == null) {
            Belsavel.Items.StorageItemMessage storageItemMessage = new Belsavel.Items.StorageItemMessage();
            ProtoReader.NoteObject(storageItemMessage, b);
            a = storageItemMessage;
          }
          b.SkipField();
        } else {
          if (a == null) {
            Belsavel.Items.StorageItemMessage storageItemMessage2 = new Belsavel.Items.StorageItemMessage();
            ProtoReader.NoteObject(storageItemMessage2, b);
            a = storageItemMessage2;
          }
          int capacity = b.ReadInt32();
          a.capacity = capacity;
        }
      }
      if (a == null) {
        Belsavel.Items.StorageItemMessage storageItemMessage3 = new Belsavel.Items.StorageItemMessage();
        ProtoReader.NoteObject(storageItemMessage3, b);
        a = storageItemMessage3;
      }
      return a;
    }

    /// <summary>
    /// Writes only the optional nested cell event. With a null cell event the message body is
    /// empty, so it encodes as zero bytes.
    /// </summary>
    private static void Write(Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage a, ProtoWriter b) {
      if (a.GetType() != typeof(Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage), a.GetType());
      }
      Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = a.cellChangeEventMessage;
      if (cellChangeEventMessage != null) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, b);
        SubItemToken token = ProtoWriter.StartSubItem(cellChangeEventMessage, b);
        Write(cellChangeEventMessage, b);
        ProtoWriter.EndSubItem(token, b);
      }
    }

    /// <summary>
    /// Decodes a store-cell event. Because the only known field is nested, every scalar field here
    /// is skipped.
    /// </summary>
    private static Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage Read(Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage a, ProtoReader b) {
      int f;
      while ((f = b.ReadFieldHeader()) > 0) {
        if (f != 1) {
          if (a == null) {
            Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage storeCellChangeEventMessage = new Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage();
            ProtoReader.NoteObject(storeCellChangeEventMessage, b);
            a = storeCellChangeEventMessage;
          }
          b.SkipField();
        } else {
          if (a == null) {
            Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage storeCellChangeEventMessage2 = new Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage();
            ProtoReader.NoteObject(storeCellChangeEventMessage2, b);
            a = storeCellChangeEventMessage2;
          }
          Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage = a.cellChangeEventMessage;
          SubItemToken token = ProtoReader.StartSubItem(b);
          Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage2 = Read(cellChangeEventMessage, b);
          ProtoReader.EndSubItem(token, b);
          Belsavel.Core.ChangeEvents.CellChangeEventMessage cellChangeEventMessage3 = cellChangeEventMessage2;
          if (cellChangeEventMessage3 != null) {
            a.cellChangeEventMessage = cellChangeEventMessage3;
          }
        }
      }
      if (a == null) {
        Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage storeCellChangeEventMessage3 = new Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage();
        ProtoReader.NoteObject(storeCellChangeEventMessage3, b);
        a = storeCellChangeEventMessage3;
      }
      return a;
    }


    /// <summary>
    /// Writes a global craft queue entry in six fields. The order here fixes the numbering that the
    /// Read overload below relies on.
    /// </summary>
    private static void Write(Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage a, ProtoWriter b) {
      if (a.GetType() != typeof(Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage), a.GetType());
      }
      Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = a.ChangeEventMessage;
      if (changeEventMessage != null) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, b);
        SubItemToken token = ProtoWriter.StartSubItem(changeEventMessage, b);
        Write(changeEventMessage, b);
        ProtoWriter.EndSubItem(token, b);
      }
      int craftQueueId = a.craftQueueId;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
      ProtoWriter.WriteInt32(craftQueueId, b);
      int craftId = a.craftId;
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
      ProtoWriter.WriteInt32(craftId, b);
      int productItemId = a.productItemId;
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
      ProtoWriter.WriteInt32(productItemId, b);
      int productItemQuantity = a.productItemQuantity;
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
      ProtoWriter.WriteInt32(productItemQuantity, b);
      int slotIndex = a.slotIndex;
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
      ProtoWriter.WriteInt32(slotIndex, b);
    }


    /// <summary>
    /// Decodes a global craft queue entry. Each of fields 2 to 6 is a plain Int32 varint, and any
    /// other number is skipped.
    /// </summary>
    private static Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage Read(Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage a, ProtoReader b) {
      int f;
      while ((f = b.ReadFieldHeader()) > 0) {
        if (f != 1) {
          if (f != 2) {
            if (f != 3) {
              if (f != 4) {
                if (f != 5) {
                  if (f != 6) {
                    if (a == null) {
                      Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage storeGlobalCraftChangeEventMessage = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage();
                      ProtoReader.NoteObject(storeGlobalCraftChangeEventMessage, b);
                      a = storeGlobalCraftChangeEventMessage;
                    }
                    b.SkipField();
                  } else {
                    if (a == null) {
                      Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage storeGlobalCraftChangeEventMessage2 = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage();
                      ProtoReader.NoteObject(storeGlobalCraftChangeEventMessage2, b);
                      a = storeGlobalCraftChangeEventMessage2;
                    }
                    int slotIndex = b.ReadInt32();
                    a.slotIndex = slotIndex;
                  }
                } else {
                  if (a == null) {
                    Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage storeGlobalCraftChangeEventMessage3 = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage();
                    ProtoReader.NoteObject(storeGlobalCraftChangeEventMessage3, b);
                    a = storeGlobalCraftChangeEventMessage3;
                  }
                  int productItemQuantity = b.ReadInt32();
                  a.productItemQuantity = productItemQuantity;
                }
              } else {
                if (a == null) {
                  Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage storeGlobalCraftChangeEventMessage4 = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage();
                  ProtoReader.NoteObject(storeGlobalCraftChangeEventMessage4, b);
                  a = storeGlobalCraftChangeEventMessage4;
                }
                int productItemId = b.ReadInt32();
                a.productItemId = productItemId;
              }
            } else {
              if (a == null) {
                Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage storeGlobalCraftChangeEventMessage5 = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage();
                ProtoReader.NoteObject(storeGlobalCraftChangeEventMessage5, b);
                a = storeGlobalCraftChangeEventMessage5;
              }
              int craftId = b.ReadInt32();
              a.craftId = craftId;
            }
          } else {
            if (a == null) {
              Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage storeGlobalCraftChangeEventMessage6 = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage();
              ProtoReader.NoteObject(storeGlobalCraftChangeEventMessage6, b);
              a = storeGlobalCraftChangeEventMessage6;
            }
            int craftQueueId = b.ReadInt32();
            a.craftQueueId = craftQueueId;
          }
        } else {
          if (a == null) {
            Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage storeGlobalCraftChangeEventMessage7 = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage();
            ProtoReader.NoteObject(storeGlobalCraftChangeEventMessage7, b);
            a = storeGlobalCraftChangeEventMessage7;
          }
          Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage = a.ChangeEventMessage;
          SubItemToken token = ProtoReader.StartSubItem(b);
          Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage2 = Read(changeEventMessage, b);
          ProtoReader.EndSubItem(token, b);
          Belsavel.Core.ChangeEvents.ChangeEventMessage changeEventMessage3 = changeEventMessage2;
          if (changeEventMessage3 != null) {
            a.ChangeEventMessage = changeEventMessage3;
          }
        }
      }
      if (a == null) {
        Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage storeGlobalCraftChangeEventMessage8 = new Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage();
        ProtoReader.NoteObject(storeGlobalCraftChangeEventMessage8, b);
        a = storeGlobalCraftChangeEventMessage8;
      }
      return a;
    }

    /// <summary>
    /// Writes a shop product. The string fields 1, 8 and 9 are omitted when null. An empty string
    /// is still written as header plus length 0, so a reader can tell empty apart from absent.
    /// </summary>
    private static void Write(Belsavel.Shop.StoreProductMessage a, ProtoWriter b) {
      if (a.GetType() != typeof(Belsavel.Shop.StoreProductMessage)) {
        TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Shop.StoreProductMessage), a.GetType());
      }
      string productId = a.productId;
      if (productId != null) {
        // Strings are written as length-prefixed UTF-8. The prefix counts bytes, not characters.
        ProtoWriter.WriteFieldHeader(1, WireType.String, b);
        ProtoWriter.WriteString(productId, b);
      }
      int productType = a.productType;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
      ProtoWriter.WriteInt32(productType, b);
      int amount = a.amount;
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
      ProtoWriter.WriteInt32(amount, b);
      int priceTier = a.priceTier;
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
      ProtoWriter.WriteInt32(priceTier, b);
      int costPriceTier = a.costPriceTier;
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
      ProtoWriter.WriteInt32(costPriceTier, b);
      int discount = a.discount;
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
      ProtoWriter.WriteInt32(discount, b);
      int flags = a.flags;
      ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
      ProtoWriter.WriteInt32(flags, b);
      string displayName = a.displayName;
      if (displayName != null) {
        ProtoWriter.WriteFieldHeader(8, WireType.String, b);
        ProtoWriter.WriteString(displayName, b);
      }
      string productImage = a.productImage;
      if (productImage != null) {
        ProtoWriter.WriteFieldHeader(9, WireType.String, b);
        ProtoWriter.WriteString(productImage, b);
      }
      // Field 10 is numbered after the strings even though it is an int. Renumbering it would
      // break payloads that were already written.
      int bannerType = a.bannerType;
      ProtoWriter.WriteFieldHeader(10, WireType.Variant, b);
      ProtoWriter.WriteInt32(bannerType, b);
    }
  }
}
