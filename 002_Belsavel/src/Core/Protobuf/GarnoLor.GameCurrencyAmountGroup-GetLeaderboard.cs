/*
 * Encodes and decodes protocol-buffer data for currency, game-settings, gate-progress and two API
 * request messages. Each message has a pair of static Write and Read overloads on a protobuf-net
 * type model. Writers emit fields in ascending field-number order onto a ProtoWriter, and wrap
 * nested messages in StartSubItem/EndSubItem tokens around the matching Write overload. Readers
 * loop over field headers until the reader reports zero, switch on the field number, and merge
 * values into the instance passed in. Most readers create that instance on demand, while the two
 * API request readers require one from the caller. Unknown field numbers are skipped, so streams
 * carrying extra fields still decode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
 
namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Merges a group message from the current reader position; a caller passing null gets a
        /// new instance made on the first header, or at the end if there are none. Field 1 holds
        /// repeated currency amounts, each a length-delimited sub-message, and field 2 is a boolean
        /// requiring all amounts; any other field is skipped.
        /// </summary>
        private static global::Belsavel.Currency.GameCurrencyAmountGroupMessage Read(global::Belsavel.Currency.GameCurrencyAmountGroupMessage instance, ProtoBuf.ProtoReader source) {
            int field;
            // ReadFieldHeader returns zero once the current message or sub-item is exhausted,
            // which ends the loop; a positive value is the field number of the next entry.
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                    case 1:
                        // The instance is created before its first assignment, and NoteObject
                        // registers it with the reader so reference tracking sees it before nested
                        // objects are read.
                        if (instance == null) {
                            instance = new global::Belsavel.Currency.GameCurrencyAmountGroupMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // The existing array is kept so decoded items are appended rather than
                        // replacing earlier ones, which matters when field 1 arrives in separate
                        // runs or when merging into an instance that already holds amounts.
                        global::Belsavel.Currency.GameCurrencyAmountMessage[] oldValArray = instance.currencyAmounts;
                        global::Belsavel.Currency.GameCurrencyAmountMessage[] newValArray;
                        List<global::Belsavel.Currency.GameCurrencyAmountMessage> list = new List<global::Belsavel.Currency.GameCurrencyAmountMessage>();
                        SubItemToken subItemToken;
                        // The field number of the current header is captured so the loop below
                        // keeps consuming consecutive entries with that same number.
                        field = source.FieldNumber;
                        // Each pass frames one element: StartSubItem limits the reader to the
                        // element's length prefix, the element overload reads into a null instance
                        // so every item is a fresh object, and EndSubItem restores the outer
                        // limit. Leaving out EndSubItem would strand the reader inside the
                        // element. TryReadFieldHeader consumes the next header only when it
                        // carries the same number, so a different field ends the run and goes back
                        // to the outer loop.
                        do {
                            subItemToken = ProtoReader.StartSubItem(source);
                            global::Belsavel.Currency.GameCurrencyAmountMessage item = Read((global::Belsavel.Currency.GameCurrencyAmountMessage)null, source);
                            ProtoReader.EndSubItem(subItemToken, source);
                            list.Add(item);
                        } while (source.TryReadFieldHeader(field));
                        // The result length is the old length plus the new count. For example, an
                        // instance already holding 2 amounts that reads a run of 3 gets a
                        // 5-element array, with the old items at indexes 0 and 1 and the new ones
                        // at 2 through 4.
                        int oldArrayLength = oldValArray == null ? 0 : oldValArray.Length;
                        newValArray = new global::Belsavel.Currency.GameCurrencyAmountMessage[oldArrayLength + list.Count];
                        if (oldArrayLength != 0) {
                            oldValArray.CopyTo(newValArray, 0);
                        }
                        list.CopyTo(newValArray, oldArrayLength);
                        if (newValArray != null) {
                            instance.currencyAmounts = newValArray;
                        }
                        continue;
                    // A boolean field overwrites any earlier value, so if field 2 appears more
                    // than once the last occurrence wins.
                    case 2:
                        if (instance == null) {
                            instance = new global::Belsavel.Currency.GameCurrencyAmountGroupMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        bool tmp1 = source.ReadBoolean();
                        instance.requireAll = tmp1;
                        continue;
                    // An unrecognized field number still creates the instance, then SkipField
                    // advances past the value according to its wire type so decoding resumes at
                    // the next header.
                    default:
                        if (instance == null) {
                            instance = new global::Belsavel.Currency.GameCurrencyAmountGroupMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            // An empty stream or sub-item never enters the loop; a default instance is still
            // returned, so a caller that passed null never receives null.
            if (instance == null) {
                instance = new global::Belsavel.Currency.GameCurrencyAmountGroupMessage();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Writes an amount as two varint fields: the currency id as 32-bit field 1 and the amount
        /// as 64-bit field 2. Both are written even when zero, so the encoding always carries them.
        /// </summary>
        private static void Write(global::Belsavel.Currency.GameCurrencyAmountMessage instance, ProtoBuf.ProtoWriter dest) {
            // This is an exact type check: an instance of a derived type is rejected through
            // ThrowUnexpectedSubtype, because this layout covers only the declared type's fields.
            if (instance.GetType() != typeof(global::Belsavel.Currency.GameCurrencyAmountMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Currency.GameCurrencyAmountMessage), instance.GetType());
            int tmp1 = instance.currencyId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp1, dest);
            long tmp2 = instance.amount;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt64(tmp2, dest);
        }
        /// <summary>
        /// Reads an amount by merging into the given instance; fields missing from the stream keep
        /// the instance's current values, which for a newly created instance are its defaults.
        /// </summary>
        private static global::Belsavel.Currency.GameCurrencyAmountMessage Read(global::Belsavel.Currency.GameCurrencyAmountMessage instance, ProtoBuf.ProtoReader source) {
            int field;
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                    case 1:
                        if (instance == null) {
                            instance = new global::Belsavel.Currency.GameCurrencyAmountMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        int tmp1 = source.ReadInt32();
                        instance.currencyId = tmp1;
                        continue;
                    case 2:
                        if (instance == null) {
                            instance = new global::Belsavel.Currency.GameCurrencyAmountMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // The 64-bit read matches the WriteInt64 in the writer above, so amounts
                        // beyond the 32-bit range come back intact.
                        long tmp2 = source.ReadInt64();
                        instance.amount = tmp2;
                        continue;
                    default:
                        if (instance == null) {
                            instance = new global::Belsavel.Currency.GameCurrencyAmountMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if (instance == null) {
                instance = new global::Belsavel.Currency.GameCurrencyAmountMessage();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// An exchange rate is three 32-bit varints, written in order: currency id as field 1,
        /// level as field 2 and favor rate as field 3.
        /// </summary>
        private static void Write(global::Belsavel.Currency.GameCurrencyExchangeRateMessage instance, ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(global::Belsavel.Currency.GameCurrencyExchangeRateMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Currency.GameCurrencyExchangeRateMessage), instance.GetType());
            int tmp3 = instance.currencyId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp3, dest);
            int tmp4 = instance.level;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp4, dest);
            int tmp5 = instance.favorExchangeRate;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp5, dest);
        }
        /// <summary>
        /// Mirrors the writer above, reading fields 1 to 3 back into the same three members; if a
        /// field number repeats, the later value overwrites the earlier one.
        /// </summary>
        private static global::Belsavel.Currency.GameCurrencyExchangeRateMessage Read(global::Belsavel.Currency.GameCurrencyExchangeRateMessage instance, ProtoBuf.ProtoReader source) {
            int field;
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                    case 1:
                        if (instance == null) {
                            instance = new global::Belsavel.Currency.GameCurrencyExchangeRateMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        int tmp6 = source.ReadInt32();
                        instance.currencyId = tmp6;
                        continue;
                    case 2:
                        if (instance == null) {
                            instance = new global::Belsavel.Currency.GameCurrencyExchangeRateMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        int tmp7 = source.ReadInt32();
                        instance.level = tmp7;
                        continue;
                    case 3:
                        if (instance == null) {
                            instance = new global::Belsavel.Currency.GameCurrencyExchangeRateMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        int tmp8 = source.ReadInt32();
                        instance.favorExchangeRate = tmp8;
                        continue;
                    default:
                        if (instance == null) {
                            instance = new global::Belsavel.Currency.GameCurrencyExchangeRateMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if (instance == null) {
                instance = new global::Belsavel.Currency.GameCurrencyExchangeRateMessage();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// The currency id is always written. The name and display image are written as
        /// length-delimited strings only when non-null, so a null string is encoded by leaving its
        /// field out entirely.
        /// </summary>
        private static void Write(global::Belsavel.Currency.GameCurrencyMessage instance, ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(global::Belsavel.Currency.GameCurrencyMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Currency.GameCurrencyMessage), instance.GetType());
            int tmp9 = instance.currencyId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp9, dest);
            string tmp10 = instance.name;
            if (tmp10 != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(tmp10, dest);
            }
            string tmp11 = instance.displayImage;
            if (tmp11 != null) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(tmp11, dest);
            }
        }
        /// <summary>
        /// Reads the currency message; an absent string field leaves the member untouched, so
        /// reading into a new instance reproduces the null that the writer above encoded by
        /// omission.
        /// </summary>
        private static global::Belsavel.Currency.GameCurrencyMessage Read(global::Belsavel.Currency.GameCurrencyMessage instance, ProtoBuf.ProtoReader source) {
            int field;
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                    case 1:
                        if (instance == null) {
                            instance = new global::Belsavel.Currency.GameCurrencyMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        int tmp12 = source.ReadInt32();
                        instance.currencyId = tmp12;
                        continue;
                    case 2:
                        if (instance == null) {
                            instance = new global::Belsavel.Currency.GameCurrencyMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string tmp13 = source.ReadString();
                        // The guard keeps the existing value if ReadString yields null, so a
                        // decoded null never clears a name that is already set.
                        if (tmp13 != null) {
                            instance.name = tmp13;
                        }
                        continue;
                    case 3:
                        if (instance == null) {
                            instance = new global::Belsavel.Currency.GameCurrencyMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        string tmp14 = source.ReadString();
                        if (tmp14 != null) {
                            instance.displayImage = tmp14;
                        }
                        continue;
                    default:
                        if (instance == null) {
                            instance = new global::Belsavel.Currency.GameCurrencyMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if (instance == null) {
                instance = new global::Belsavel.Currency.GameCurrencyMessage();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Settings carry a single boolean, written as varint field 1 even when false.
        /// </summary>
        private static void Write(global::Belsavel.Core.GameContext.GameSettingsMessage instance, ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(global::Belsavel.Core.GameContext.GameSettingsMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.GameContext.GameSettingsMessage), instance.GetType());
            bool tmp15 = instance.isHintsEnabled;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(tmp15, dest);
        }
        /// <summary>
        /// Reads the settings boolean from field 1; any other field is skipped, so a stream
        /// carrying additional settings fields still decodes.
        /// </summary>
        private static global::Belsavel.Core.GameContext.GameSettingsMessage Read(global::Belsavel.Core.GameContext.GameSettingsMessage instance, ProtoBuf.ProtoReader source) {
            int field;
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                    case 1:
                        if (instance == null) {
                            instance = new global::Belsavel.Core.GameContext.GameSettingsMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        bool tmp16 = source.ReadBoolean();
                        instance.isHintsEnabled = tmp16;
                        continue;
                    default:
                        if (instance == null) {
                            instance = new global::Belsavel.Core.GameContext.GameSettingsMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if (instance == null) {
                instance = new global::Belsavel.Core.GameContext.GameSettingsMessage();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Four 32-bit counters are written as fields 1 to 4. The currency cost group is written as
        /// field 5 only when present, framed as a length-delimited sub-item around the group's own
        /// Write overload.
        /// </summary>
        private static void Write(global::Belsavel.Gate.GateMessage instance, ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(global::Belsavel.Gate.GateMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Gate.GateMessage), instance.GetType());
            int tmp17 = instance.sourceId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp17, dest);
            int tmp18 = instance.requiredGems;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp18, dest);
            int tmp19 = instance.requiredFriends;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp19, dest);
            int tmp20 = instance.maturityTime;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp20, dest);
            global::Belsavel.Currency.GameCurrencyAmountGroupMessage tmp21 = instance.currencyCost;
            if (tmp21 != null) {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                // StartSubItem opens the length-prefixed frame and EndSubItem closes it after the
                // nested fields are written, so the two calls must stay paired around the nested
                // Write.
                SubItemToken token6 = ProtoWriter.StartSubItem(tmp21, dest);
                Write(tmp21, dest);
                ProtoWriter.EndSubItem(token6, dest);
            }
        }
        /// <summary>
        /// Reads a gate message, merging into the supplied instance or into a new one created on
        /// the first header or at the end.
        /// </summary>
        private static global::Belsavel.Gate.GateMessage Read(global::Belsavel.Gate.GateMessage instance, ProtoBuf.ProtoReader source) {
            int field;
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                    case 1:
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GateMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        int tmp22 = source.ReadInt32();
                        instance.sourceId = tmp22;
                        continue;
                    case 2:
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GateMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        int tmp23 = source.ReadInt32();
                        instance.requiredGems = tmp23;
                        continue;
                    case 3:
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GateMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        int tmp24 = source.ReadInt32();
                        instance.requiredFriends = tmp24;
                        continue;
                    case 4:
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GateMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        int tmp25 = source.ReadInt32();
                        instance.maturityTime = tmp25;
                        continue;
                    case 5:
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GateMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // The existing cost group is passed into the nested Read so that a
                        // repeated field 5 merges into it instead of replacing it. For example, a
                        // field-5 entry with two amounts followed by another with one amount
                        // yields a single group of three amounts.
                        global::Belsavel.Currency.GameCurrencyAmountGroupMessage oldVal1 = instance.currencyCost;
                        SubItemToken token7 = ProtoReader.StartSubItem(source);
                        global::Belsavel.Currency.GameCurrencyAmountGroupMessage newVal1 = Read(oldVal1, source);
                        ProtoReader.EndSubItem(token7, source);
                        global::Belsavel.Currency.GameCurrencyAmountGroupMessage tmp26 = newVal1;
                        // The group reader returns either the instance it was given or a new one,
                        // so the member ends up set whenever field 5 is present.
                        if (tmp26 != null) {
                            instance.currencyCost = tmp26;
                        }
                        continue;
                    default:
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GateMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if (instance == null) {
                instance = new global::Belsavel.Gate.GateMessage();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// Pass options are four booleans in fields 1 to 4, each written even when false.
        /// </summary>
        private static void Write(global::Belsavel.Gate.GatePassOptionsMessage instance, ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(global::Belsavel.Gate.GatePassOptionsMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Gate.GatePassOptionsMessage), instance.GetType());
            bool tmp27 = instance.passWithGems;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(tmp27, dest);
            bool tmp28 = instance.passWithTime;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(tmp28, dest);
            bool tmp29 = instance.passWithFriends;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(tmp29, dest);
            bool tmp30 = instance.passWithCurrencyCost;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(tmp30, dest);
        }
        /// <summary>
        /// Reads the four pass flags; a flag absent from the stream keeps its current value rather
        /// than resetting to false.
        /// </summary>
        private static global::Belsavel.Gate.GatePassOptionsMessage Read(global::Belsavel.Gate.GatePassOptionsMessage instance, ProtoBuf.ProtoReader source) {
            int field;
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                    case 1:
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GatePassOptionsMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        bool tmp31 = source.ReadBoolean();
                        instance.passWithGems = tmp31;
                        continue;
                    case 2:
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GatePassOptionsMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        bool tmp32 = source.ReadBoolean();
                        instance.passWithTime = tmp32;
                        continue;
                    case 3:
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GatePassOptionsMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        bool tmp33 = source.ReadBoolean();
                        instance.passWithFriends = tmp33;
                        continue;
                    case 4:
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GatePassOptionsMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        bool tmp34 = source.ReadBoolean();
                        instance.passWithCurrencyCost = tmp34;
                        continue;
                    default:
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GatePassOptionsMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if (instance == null) {
                instance = new global::Belsavel.Gate.GatePassOptionsMessage();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// The source id and reached time are written as varint fields 1 and 2. The two string
        /// lists follow as repeated fields 3 and 4, one header per element, and a null list writes
        /// nothing.
        /// </summary>
        private static void Write(global::Belsavel.Gate.GateProgressMessage instance, ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(global::Belsavel.Gate.GateProgressMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Gate.GateProgressMessage), instance.GetType());
            int tmp35 = instance.sourceId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp35, dest);
            int tmp36 = instance.timeReached;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp36, dest);
            List<string> tmp37 = instance.friendInvites;
            if(tmp37 != null)
            foreach (string elem in tmp37) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(elem, dest);
            }
            List<string> tmp38 = instance.thirdPartyIds;
            if(tmp38 != null)
            foreach (string elem in tmp38) {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                ProtoWriter.WriteString(elem, dest);
            }
        }
        /// <summary>
        /// Reads gate progress, appending list entries to any list the instance already holds
        /// rather than replacing it.
        /// </summary>
        private static global::Belsavel.Gate.GateProgressMessage Read(global::Belsavel.Gate.GateProgressMessage instance, ProtoBuf.ProtoReader source) {
            int field;
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                    case 1:
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GateProgressMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        int tmp39 = source.ReadInt32();
                        instance.sourceId = tmp39;
                        continue;
                    case 2:
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GateProgressMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        int tmp40 = source.ReadInt32();
                        instance.timeReached = tmp40;
                        continue;
                    case 3:
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GateProgressMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // useList1 remembers the list already on the instance. If it was null, a
                        // new list is filled and then assigned. If it existed, strings are added
                        // to it in place, and the reference comparison below turns tmp41 to null
                        // so no assignment happens. For example, an instance with 1 invite that
                        // reads a run of 2 more ends with 3 invites in the same list object.
                        var tmp41 = instance.friendInvites;
                        var useList1 = tmp41;
                        if (tmp41 == null)
                        {
                            tmp41 = new List<string>();
                        }
                        // Consecutive field-3 entries are read in one run. A later, non-adjacent
                        // field 3 re-enters this case and appends to the list assigned by the
                        // earlier run.
                        field = source.FieldNumber;
                        do {
                            string tmp42 = source.ReadString();
                            tmp41.Add(tmp42);
                        } while (source.TryReadFieldHeader(field));
                        tmp41 = ((object)tmp41) == ((object)useList1) ? null : tmp41;
                        if (tmp41 != null) {
                            instance.friendInvites = tmp41;
                        }
                        continue;
                    case 4:
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GateProgressMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Uses the same append-or-create pattern as field 3, applied to the
                        // third-party id list.
                        var tmp43 = instance.thirdPartyIds;
                        var useList2 = tmp43;
                        if (tmp43 == null)
                        {
                            tmp43 = new List<string>();
                        }
                        field = source.FieldNumber;
                        do {
                            string tmp44 = source.ReadString();
                            tmp43.Add(tmp44);
                        } while (source.TryReadFieldHeader(field));
                        // The reference comparison again prevents reassigning a list that was only
                        // extended in place.
                        tmp43 = ((object)tmp43) == ((object)useList2) ? null : tmp43;
                        if (tmp43 != null) {
                            instance.thirdPartyIds = tmp43;
                        }
                        continue;
                    default:
                        if (instance == null) {
                            instance = new global::Belsavel.Gate.GateProgressMessage();
                            ProtoReader.NoteObject(instance, source);
                        }
                        source.SkipField();
                        continue;
                }
            }
            if (instance == null) {
                instance = new global::Belsavel.Gate.GateProgressMessage();
                ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        /// <summary>
        /// The request body is written as a nested sub-item in field 1 and the access token as a
        /// string in field 2, each only when non-null.
        /// </summary>
        private static void Write(global::Belsavel.Core.API.GetGroupDataMessage instance, ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(global::Belsavel.Core.API.GetGroupDataMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.GetGroupDataMessage), instance.GetType());
            global::Belsavel.Core.API.RequestMessage tmp45 = instance.RequestMessage;
            if (tmp45 != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token46 = ProtoWriter.StartSubItem(tmp45, dest);
                Write(tmp45, dest);
                ProtoWriter.EndSubItem(token46, dest);
            }
            string tmp47 = instance.facebookAccessToken;
            if (tmp47 != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(tmp47, dest);
            }
        }
        /// <summary>
        /// Unlike the other readers, this one never constructs the message: if no instance is
        /// supplied, ThrowCannotCreateInstance is reached on the first header or at the end, so
        /// callers must pass an existing object.
        /// </summary>
        private static global::Belsavel.Core.API.GetGroupDataMessage Read(global::Belsavel.Core.API.GetGroupDataMessage instance, ProtoBuf.ProtoReader source) {
            int field;
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                    case 1:
                        if (instance == null) {
                            ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GetGroupDataMessage));
                            instance = null;
                        }
                        // The nested request is merged into the existing one rather than replaced,
                        // using the RequestMessage Read overload between the sub-item tokens.
                        global::Belsavel.Core.API.RequestMessage oldVal2 = instance.RequestMessage;
                        SubItemToken token48 = ProtoReader.StartSubItem(source);
                        global::Belsavel.Core.API.RequestMessage newVal2 = Read(oldVal2, source);
                        ProtoReader.EndSubItem(token48, source);
                        global::Belsavel.Core.API.RequestMessage tmp49 = newVal2;
                        if (tmp49 != null) {
                            instance.RequestMessage = tmp49;
                        }
                        continue;
                    case 2:
                        if (instance == null) {
                            ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GetGroupDataMessage));
                            instance = null;
                        }
                        // The token string replaces the current one only when the read yields a
                        // non-null value.
                        string tmp50 = source.ReadString();
                        if (tmp50 != null) {
                            instance.facebookAccessToken = tmp50;
                        }
                        continue;
                    default:
                        // Even an unknown field requires a supplied instance before it is skipped.
                        if (instance == null) {
                            ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GetGroupDataMessage));
                            instance = null;
                        }
                        source.SkipField();
                        continue;
                }
            }
            // This also covers an empty stream: with no instance supplied, a message with zero
            // fields throws rather than returning a default.
            if (instance == null) {
                ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GetGroupDataMessage));
                instance = null;
            }
            return instance;
        }
        /// <summary>
        /// Uses the same wire layout as the group-data request, nested request in field 1 and token
        /// string in field 2, so the same bytes decode through either reader.
        /// </summary>
        private static void Write(global::Belsavel.Core.API.GetLeaderboardMessage instance, ProtoBuf.ProtoWriter dest) {
            if (instance.GetType() != typeof(global::Belsavel.Core.API.GetLeaderboardMessage)) ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.GetLeaderboardMessage), instance.GetType());
            global::Belsavel.Core.API.RequestMessage tmp51 = instance.RequestMessage;
            if (tmp51 != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token52 = ProtoWriter.StartSubItem(tmp51, dest);
                Write(tmp51, dest);
                ProtoWriter.EndSubItem(token52, dest);
            }
            string tmp53 = instance.facebookAccessToken;
            if (tmp53 != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(tmp53, dest);
            }
        }
        /// <summary>
        /// Reads a leaderboard request into a caller-supplied instance; like the group-data reader,
        /// it throws instead of creating one when given null.
        /// </summary>
        private static global::Belsavel.Core.API.GetLeaderboardMessage Read(global::Belsavel.Core.API.GetLeaderboardMessage instance, ProtoBuf.ProtoReader source) {
            int field;
            while ((field = source.ReadFieldHeader()) > 0) {
                switch (field) {
                    case 1:
                        if (instance == null) {
                            ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GetLeaderboardMessage));
                            instance = null;
                        }
                        // The existing nested request is handed to its reader so fields arriving
                        // in this sub-item merge into it, and the tokens keep the nested read
                        // within its length prefix.
                        global::Belsavel.Core.API.RequestMessage oldVal3 = instance.RequestMessage;
                        SubItemToken token54 = ProtoReader.StartSubItem(source);
                        global::Belsavel.Core.API.RequestMessage newVal3 = Read(oldVal3, source);
                        ProtoReader.EndSubItem(token54, source);
                        global::Belsavel.Core.API.RequestMessage tmp55 = newVal3;
                        if (tmp55 != null) {
                            instance.RequestMessage = tmp55;
                        }
                        continue;
                    case 2:
                        if (instance == null) {
                            ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GetLeaderboardMessage));
                            instance = null;
                        }
                        // The token string is assigned only when the read yields a non-null value,
                        // leaving any earlier token in place otherwise.
                        string tmp56 = source.ReadString();
                        if (tmp56 != null) {
                            instance.facebookAccessToken = tmp56;
                        }
                        continue;
                    default:
                        if (instance == null) {
                            ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GetLeaderboardMessage));
                            instance = null;
                        }
                        source.SkipField();
                        continue;
                }
            }
            // With no fields read and no instance supplied, the reader throws here instead of
            // returning an empty request.
            if (instance == null) {
                ThrowCannotCreateInstance(typeof(global::Belsavel.Core.API.GetLeaderboardMessage));
                instance = null;
            }
            return instance;
        }
    }
}
