/*
 * Converts bundle pack messages to and from the protobuf wire format. Each message type has a
 * static Write and Read pair inside this TypeModel subclass. Write emits fields in ascending
 * field-number order and hands nested messages to the matching Write overload between StartSubItem
 * and EndSubItem. Read loops over field headers, dispatches on the field number, creates the
 * target lazily and merges into any instance passed in. The only state shared between calls is the
 * ProtoWriter or ProtoReader passed along the recursion, so nested calls must finish before the
 * caller writes or reads its next field.
 */
namespace Belsavel.Core.Protobuf {
    using System;
    
    
    public sealed partial class GarnoLor : ProtoBuf.Meta.TypeModel {
        
        /// <summary>
        /// Writes a criteria message field by field. The two flags and the seconds value are
        /// emitted on every call, even when false or zero. The purchase id array is emitted only
        /// when it is non-null and has elements.
        /// </summary>
        private static void Write(Belsavel.BundlePacks.BundlePackCriteriaMessage object0, ProtoBuf.ProtoWriter dest0) {
            // Only the exact type is accepted, so a subclass instance throws here instead of being
            // written with only the base fields, which Read could never restore as the subclass.
            if ((object0.GetType() != typeof(Belsavel.BundlePacks.BundlePackCriteriaMessage))) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.BundlePacks.BundlePackCriteriaMessage), object0.GetType());
            }
            // Each bool is a varint of 0 or 1 after its header. For example, NonPayer true gives
            // header byte 0x08 (field 1 shifted left 3, wire type 0) followed by 0x01.
            bool tmp0 = object0.NonPayer;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest0);
            ProtoBuf.ProtoWriter.WriteBoolean(tmp0, dest0);
            bool tmp1 = object0.Payer;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest0);
            ProtoBuf.ProtoWriter.WriteBoolean(tmp1, dest0);
            // The repeated ids are written unpacked, with one header per element. An array of {5,
            // 300} produces header 3, value 5, header 3, value 300. A null array and an empty
            // array both produce no bytes, so Read cannot tell them apart.
            int[] tmp2 = object0.previousPurchaseIds;
            if ((tmp2 != null)) {
                int[] tmp3 = tmp2;
                for (int indx0 = 0; (indx0 < tmp3.Length); indx0 = (indx0 + 1)) {
                    int tmp4 = tmp3[indx0];
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest0);
                    // WriteInt32 encodes a negative id as a sign-extended 10-byte varint, so
                    // negative values cost far more space than small positive ones.
                    ProtoBuf.ProtoWriter.WriteInt32(tmp4, dest0);
                }
            }
            // This value is written even when it is 0, so a zero value is explicit on the wire
            // rather than implied by absence.
            int tmp5 = object0.numberOfSecondsSinceLastPurchase;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest0);
            ProtoBuf.ProtoWriter.WriteInt32(tmp5, dest0);
        }
        
        /// <summary>
        /// Fills object1 from the current message or sub-item and returns it. When object1 is
        /// non-null, fields read here overwrite its scalars and add to its id array, which gives
        /// protobuf merge semantics. When it is null, an instance is created on first use.
        /// </summary>
        private static Belsavel.BundlePacks.BundlePackCriteriaMessage Read(Belsavel.BundlePacks.BundlePackCriteriaMessage object1, ProtoBuf.ProtoReader source0) {
            int num0;
            // ReadFieldHeader returns 0 at the end of the stream or at the end of the current
            // sub-item's length, and that ends the loop. Fields may arrive in any order and may
            // repeat.
            while (((num0 = source0.ReadFieldHeader()) > 0)) {
                switch (num0) {
                    case 1:
                        // The instance is created just before the first field value is stored, and
                        // NoteObject registers it with the reader. Every case repeats this guard
                        // because any field can be the first one to arrive.
                        if ((object1 == null)) {
                            Belsavel.BundlePacks.BundlePackCriteriaMessage tmp2 = new Belsavel.BundlePacks.BundlePackCriteriaMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp2, source0);
                            object1 = tmp2;
                        }
                        // If field 1 appears more than once, the last occurrence wins, because
                        // each read simply overwrites the property.
                        bool tmp0 = source0.ReadBoolean();
                        object1.NonPayer = tmp0;
                        break;
                    case 2:
                        if ((object1 == null)) {
                            Belsavel.BundlePacks.BundlePackCriteriaMessage tmp5 = new Belsavel.BundlePacks.BundlePackCriteriaMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp5, source0);
                            object1 = tmp5;
                        }
                        bool tmp3 = source0.ReadBoolean();
                        object1.Payer = tmp3;
                        break;
                    case 3:
                        if ((object1 == null)) {
                            Belsavel.BundlePacks.BundlePackCriteriaMessage tmp9 = new Belsavel.BundlePacks.BundlePackCriteriaMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp9, source0);
                            object1 = tmp9;
                        }
                        // The current array is kept so that new ids are appended after it, not
                        // replacing it. This matches protobuf's rule that repeated fields
                        // concatenate across occurrences and merges.
                        int[] objs0 = object1.previousPurchaseIds;
                        System.Collections.Generic.List<int> tmp11 = new System.Collections.Generic.List<int>();
                        // Length-delimited wire type means a packed block of varints. Both packed
                        // and unpacked encodings are accepted, even though Write emits only the
                        // unpacked form.
                        if ((source0.WireType == ProtoBuf.WireType.String)) {
                            ProtoBuf.SubItemToken tmp12 = ProtoBuf.ProtoReader.StartSubItem(source0);
                            // HasSubValue keeps returning true until the packed block's declared
                            // byte length is used up, so an empty block adds nothing.
                            for (; ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source0); ) {
                                tmp11.Add(source0.ReadInt32());
                            }
                            // EndSubItem must be paired with the token from StartSubItem so that
                            // the reader's position and length bounds return to the enclosing
                            // message.
                            ProtoBuf.ProtoReader.EndSubItem(tmp12, source0);
                        }
                        else {
                            // In the unpacked form the current header has already been read.
                            // TryReadFieldHeader then consumes further headers only while they
                            // carry this same field number, so a run such as 3,3,3 is gathered in
                            // one pass and a different field stops the loop without being
                            // consumed.
                            int num1 = source0.FieldNumber;
                            do {
                                tmp11.Add(source0.ReadInt32());
                            }
                            while (source0.TryReadFieldHeader(num1));
                        }
                        // A new array of old length plus new count is built and filled in order.
                        // For example, an existing [7] followed by incoming 8 and 9 gives
                        // arrayLength0 = 1, an array of length 3, 7 copied to index 0, and 8 and 9
                        // copied from index 1, which yields [7, 8, 9].
                        int arrayLength0 = (objs0 == null) ? 0 : objs0.Length;
                        int count0 = arrayLength0;
                        int[] objs1 = new int[(arrayLength0 + tmp11.Count)];
                        if ((count0 != 0)) {
                            objs0.CopyTo(objs1, 0);
                        }
                        tmp11.CopyTo(objs1, count0);
                        int[] tmp10 = objs1;
                        if ((tmp10 != null)) {
                            object1.previousPurchaseIds = tmp10;
                        }
                        break;
                    case 4:
                        if ((object1 == null)) {
                            Belsavel.BundlePacks.BundlePackCriteriaMessage tmp16 = new Belsavel.BundlePacks.BundlePackCriteriaMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp16, source0);
                            object1 = tmp16;
                        }
                        int tmp13 = source0.ReadInt32();
                        object1.numberOfSecondsSinceLastPurchase = tmp13;
                        break;
                    // Unknown field numbers are skipped according to their wire type. This lets
                    // data written with extra fields still be read, but the skipped values are
                    // dropped.
                    default:
                        if ((object1 == null)) {
                            Belsavel.BundlePacks.BundlePackCriteriaMessage tmp17 = new Belsavel.BundlePacks.BundlePackCriteriaMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp17, source0);
                            object1 = tmp17;
                        }
                        source0.SkipField();
                        break;
                }
            }
            // An empty message, or one holding only skipped fields, still returns a fresh
            // instance, so callers never get null back.
            if ((object1 == null)) {
                Belsavel.BundlePacks.BundlePackCriteriaMessage tmp19 = new Belsavel.BundlePacks.BundlePackCriteriaMessage();
                ProtoBuf.ProtoReader.NoteObject(tmp19, source0);
                object1 = tmp19;
            }
            return object1;
        }
        
        /// <summary>
        /// Writes the display info message. String fields are omitted when null but written when
        /// empty, so an empty string survives a round trip while null comes back as whatever the
        /// constructor sets. Int, double and bool fields are always written.
        /// </summary>
        private static void Write(Belsavel.BundlePacks.BundlePackDisplayInfoMessage object2, ProtoBuf.ProtoWriter dest1) {
            if ((object2.GetType() != typeof(Belsavel.BundlePacks.BundlePackDisplayInfoMessage))) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.BundlePacks.BundlePackDisplayInfoMessage), object2.GetType());
            }
            // A string is written as a length-delimited field: header, byte-length varint, then
            // the UTF-8 bytes.
            string tmp6 = object2.title;
            if ((tmp6 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest1);
                ProtoBuf.ProtoWriter.WriteString(tmp6, dest1);
            }
            int tmp7 = object2.countdownTimerThreshold;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest1);
            ProtoBuf.ProtoWriter.WriteInt32(tmp7, dest1);
            int tmp8 = object2.discount;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest1);
            ProtoBuf.ProtoWriter.WriteInt32(tmp8, dest1);
            string tmp9 = object2.originalSuffixId;
            if ((tmp9 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest1);
                ProtoBuf.ProtoWriter.WriteString(tmp9, dest1);
            }
            string tmp10 = object2.iconImage;
            if ((tmp10 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest1);
                ProtoBuf.ProtoWriter.WriteString(tmp10, dest1);
            }
            // A double uses the Fixed64 wire type, which is always 8 bytes in IEEE 754
            // little-endian order, whatever the value.
            double tmp11 = object2.originalPrice;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Fixed64, dest1);
            ProtoBuf.ProtoWriter.WriteDouble(tmp11, dest1);
            string tmp12 = object2.oneDollarProducSuffixId;
            if ((tmp12 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest1);
                ProtoBuf.ProtoWriter.WriteString(tmp12, dest1);
            }
            // hideTimer is always written, so false appears on the wire as field 8 with value 0.
            bool tmp13 = object2.hideTimer;
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest1);
            ProtoBuf.ProtoWriter.WriteBoolean(tmp13, dest1);
            string tmp14 = object2.labelInPlaceOfTimer;
            if ((tmp14 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest1);
                ProtoBuf.ProtoWriter.WriteString(tmp14, dest1);
            }
            string tmp15 = object2.oldProduct;
            if ((tmp15 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest1);
                ProtoBuf.ProtoWriter.WriteString(tmp15, dest1);
            }
            string tmp16 = object2.oneDollarProductId;
            if ((tmp16 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest1);
                ProtoBuf.ProtoWriter.WriteString(tmp16, dest1);
            }
            // The featured ids are written unpacked from a List, with one field-12 header per
            // element. A null list and an empty list both write nothing.
            System.Collections.Generic.List<int> tmp17 = object2.featuredItemIds;
            if ((tmp17 != null)) {
                System.Collections.Generic.List<int> tmp18 = tmp17;
                for (int indx1 = 0; (indx1 < tmp18.Count); indx1 = (indx1 + 1)) {
                    int tmp19 = tmp18[indx1];
                    ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest1);
                    ProtoBuf.ProtoWriter.WriteInt32(tmp19, dest1);
                }
            }
        }
        
        /// <summary>
        /// Fills or creates a display info instance. Scalar and string fields overwrite, and
        /// featured ids are appended to any existing list.
        /// </summary>
        private static Belsavel.BundlePacks.BundlePackDisplayInfoMessage Read(Belsavel.BundlePacks.BundlePackDisplayInfoMessage object3, ProtoBuf.ProtoReader source1) {
            int num2;
            while (((num2 = source1.ReadFieldHeader()) > 0)) {
                switch (num2) {
                    case 1:
                        if ((object3 == null)) {
                            Belsavel.BundlePacks.BundlePackDisplayInfoMessage tmp20 = new Belsavel.BundlePacks.BundlePackDisplayInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp20, source1);
                            object3 = tmp20;
                        }
                        // A null result leaves the current title in place, so a merge never clears
                        // an existing value through this path.
                        string tmp21 = source1.ReadString();
                        if ((tmp21 != null)) {
                            object3.title = tmp21;
                        }
                        break;
                    case 2:
                        if ((object3 == null)) {
                            Belsavel.BundlePacks.BundlePackDisplayInfoMessage tmp23 = new Belsavel.BundlePacks.BundlePackDisplayInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp23, source1);
                            object3 = tmp23;
                        }
                        int tmp22 = source1.ReadInt32();
                        object3.countdownTimerThreshold = tmp22;
                        break;
                    case 3:
                        if ((object3 == null)) {
                            Belsavel.BundlePacks.BundlePackDisplayInfoMessage tmp25 = new Belsavel.BundlePacks.BundlePackDisplayInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp25, source1);
                            object3 = tmp25;
                        }
                        int tmp24 = source1.ReadInt32();
                        object3.discount = tmp24;
                        break;
                    case 4:
                        if ((object3 == null)) {
                            Belsavel.BundlePacks.BundlePackDisplayInfoMessage tmp27 = new Belsavel.BundlePacks.BundlePackDisplayInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp27, source1);
                            object3 = tmp27;
                        }
                        string tmp28 = source1.ReadString();
                        if ((tmp28 != null)) {
                            object3.originalSuffixId = tmp28;
                        }
                        break;
                    case 5:
                        if ((object3 == null)) {
                            Belsavel.BundlePacks.BundlePackDisplayInfoMessage tmp30 = new Belsavel.BundlePacks.BundlePackDisplayInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp30, source1);
                            object3 = tmp30;
                        }
                        string tmp31 = source1.ReadString();
                        if ((tmp31 != null)) {
                            object3.iconImage = tmp31;
                        }
                        break;
                    case 6:
                        if ((object3 == null)) {
                            Belsavel.BundlePacks.BundlePackDisplayInfoMessage tmp33 = new Belsavel.BundlePacks.BundlePackDisplayInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp33, source1);
                            object3 = tmp33;
                        }
                        // ReadDouble consumes the 8-byte fixed64 payload that the matching Write
                        // produces.
                        double tmp32 = source1.ReadDouble();
                        object3.originalPrice = tmp32;
                        break;
                    case 7:
                        if ((object3 == null)) {
                            Belsavel.BundlePacks.BundlePackDisplayInfoMessage tmp35 = new Belsavel.BundlePacks.BundlePackDisplayInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp35, source1);
                            object3 = tmp35;
                        }
                        string tmp36 = source1.ReadString();
                        if ((tmp36 != null)) {
                            object3.oneDollarProducSuffixId = tmp36;
                        }
                        break;
                    case 8:
                        if ((object3 == null)) {
                            Belsavel.BundlePacks.BundlePackDisplayInfoMessage tmp38 = new Belsavel.BundlePacks.BundlePackDisplayInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp38, source1);
                            object3 = tmp38;
                        }
                        bool tmp37 = source1.ReadBoolean();
                        object3.hideTimer = tmp37;
                        break;
                    case 9:
                        if ((object3 == null)) {
                            Belsavel.BundlePacks.BundlePackDisplayInfoMessage tmp40 = new Belsavel.BundlePacks.BundlePackDisplayInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp40, source1);
                            object3 = tmp40;
                        }
                        string tmp41 = source1.ReadString();
                        if ((tmp41 != null)) {
                            object3.labelInPlaceOfTimer = tmp41;
                        }
                        break;
                    case 10:
                        if ((object3 == null)) {
                            Belsavel.BundlePacks.BundlePackDisplayInfoMessage tmp43 = new Belsavel.BundlePacks.BundlePackDisplayInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp43, source1);
                            object3 = tmp43;
                        }
                        string tmp44 = source1.ReadString();
                        if ((tmp44 != null)) {
                            object3.oldProduct = tmp44;
                        }
                        break;
                    case 11:
                        if ((object3 == null)) {
                            Belsavel.BundlePacks.BundlePackDisplayInfoMessage tmp46 = new Belsavel.BundlePacks.BundlePackDisplayInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp46, source1);
                            object3 = tmp46;
                        }
                        string tmp47 = source1.ReadString();
                        if ((tmp47 != null)) {
                            object3.oneDollarProductId = tmp47;
                        }
                        break;
                    case 12:
                        if ((object3 == null)) {
                            Belsavel.BundlePacks.BundlePackDisplayInfoMessage tmp49 = new Belsavel.BundlePacks.BundlePackDisplayInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp49, source1);
                            object3 = tmp49;
                        }
                        // tmp48 holds the list as it was before this field, and a new list is
                        // allocated only when there was none.
                        System.Collections.Generic.List<int> tmp50 = object3.featuredItemIds;
                        System.Collections.Generic.List<int> tmp48 = tmp50;
                        if ((tmp50 == null)) {
                            tmp50 = new System.Collections.Generic.List<int>();
                        }
                        // As with the criteria ids, both packed and unpacked encodings of field 12
                        // are accepted here.
                        if ((source1.WireType == ProtoBuf.WireType.String)) {
                            ProtoBuf.SubItemToken tmp51 = ProtoBuf.ProtoReader.StartSubItem(source1);
                            for (; ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source1); ) {
                                tmp50.Add(source1.ReadInt32());
                            }
                            ProtoBuf.ProtoReader.EndSubItem(tmp51, source1);
                        }
                        else {
                            int num3 = source1.FieldNumber;
                            do {
                                tmp50.Add(source1.ReadInt32());
                            }
                            while (source1.TryReadFieldHeader(num3));
                        }
                        System.Collections.Generic.List<int> tmp52;
                        // When the existing list was reused, values were added in place and no
                        // assignment is needed. Only a newly allocated list is stored back on the
                        // instance. A packed block of length 0 on a null list still stores an
                        // empty list.
                        tmp52 = ((tmp48 == tmp50) ? null : tmp50);
                        if ((tmp52 != null)) {
                            System.Collections.Generic.List<int> tmp53 = tmp52;
                            object3.featuredItemIds = tmp53;
                        }
                        break;
                    // Unknown fields are skipped after the instance exists, so a message made only
                    // of unknown fields still yields an object.
                    default:
                        if ((object3 == null)) {
                            Belsavel.BundlePacks.BundlePackDisplayInfoMessage tmp54 = new Belsavel.BundlePacks.BundlePackDisplayInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp54, source1);
                            object3 = tmp54;
                        }
                        source1.SkipField();
                        break;
                }
            }
            // An empty display info sub-item still produces an instance, which the caller then
            // assigns as the nested value.
            if ((object3 == null)) {
                Belsavel.BundlePacks.BundlePackDisplayInfoMessage tmp56 = new Belsavel.BundlePacks.BundlePackDisplayInfoMessage();
                ProtoBuf.ProtoReader.NoteObject(tmp56, source1);
                object3 = tmp56;
            }
            return object3;
        }
        
        /// <summary>
        /// Writes a bundle pack as 14 fields. The nested display info, content entries and criteria
        /// go to their own Write overloads as length-delimited sub-items. Null strings, null nested
        /// messages and null lists are omitted, while every numeric field is written.
        /// </summary>
        private static void Write(Belsavel.BundlePacks.BundlePackMessage object4, ProtoBuf.ProtoWriter dest2) {
            if ((object4.GetType() != typeof(Belsavel.BundlePacks.BundlePackMessage))) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.BundlePacks.BundlePackMessage), object4.GetType());
            }
            string tmp57 = object4.type;
            if ((tmp57 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest2);
                ProtoBuf.ProtoWriter.WriteString(tmp57, dest2);
            }
            int tmp58 = object4.bundleId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest2);
            ProtoBuf.ProtoWriter.WriteInt32(tmp58, dest2);
            string tmp59 = object4.productId;
            if ((tmp59 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest2);
                ProtoBuf.ProtoWriter.WriteString(tmp59, dest2);
            }
            // startTime and endTime are 64-bit varints. Negative values take 10 bytes, and the
            // values are written without any unit conversion.
            long tmp60 = object4.startTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest2);
            ProtoBuf.ProtoWriter.WriteInt64(tmp60, dest2);
            long tmp61 = object4.endTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest2);
            ProtoBuf.ProtoWriter.WriteInt64(tmp61, dest2);
            Belsavel.BundlePacks.BundlePackDisplayInfoMessage tmp62 = object4.displayInfo;
            if ((tmp62 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest2);
                // StartSubItem and EndSubItem frame the nested output with its byte length, so the
                // recursive Write must finish before EndSubItem is called with this token.
                ProtoBuf.SubItemToken tmp63 = ProtoBuf.ProtoWriter.StartSubItem(tmp62, dest2);
                Write(tmp62, dest2);
                ProtoBuf.ProtoWriter.EndSubItem(tmp63, dest2);
            }
            long tmp64 = object4.duration;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest2);
            ProtoBuf.ProtoWriter.WriteInt64(tmp64, dest2);
            // Each content entry becomes its own field-8 sub-item in list order. Messages cannot
            // be packed, so the header repeats for every element.
            System.Collections.Generic.List<Belsavel.BundlePacks.BundlePackContentMessage> tmp65 = object4.content;
            if ((tmp65 != null)) {
                System.Collections.Generic.List<Belsavel.BundlePacks.BundlePackContentMessage> tmp66 = tmp65;
                for (int indx2 = 0; (indx2 < tmp66.Count); indx2 = (indx2 + 1)) {
                    Belsavel.BundlePacks.BundlePackContentMessage tmp67 = tmp66[indx2];
                    ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest2);
                    ProtoBuf.SubItemToken tmp68 = ProtoBuf.ProtoWriter.StartSubItem(tmp67, dest2);
                    Write(tmp67, dest2);
                    ProtoBuf.ProtoWriter.EndSubItem(tmp68, dest2);
                }
            }
            int tmp69 = object4.minLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest2);
            ProtoBuf.ProtoWriter.WriteInt32(tmp69, dest2);
            int tmp70 = object4.maxLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest2);
            ProtoBuf.ProtoWriter.WriteInt32(tmp70, dest2);
            long tmp71 = object4.cooldown;
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest2);
            ProtoBuf.ProtoWriter.WriteInt64(tmp71, dest2);
            // Criteria is nested the same way as display info, with Read reversing it through the
            // criteria Read overload inside a sub-item.
            Belsavel.BundlePacks.BundlePackCriteriaMessage tmp72 = object4.criteria;
            if ((tmp72 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, dest2);
                ProtoBuf.SubItemToken tmp73 = ProtoBuf.ProtoWriter.StartSubItem(tmp72, dest2);
                Write(tmp72, dest2);
                ProtoBuf.ProtoWriter.EndSubItem(tmp73, dest2);
            }
            // flags and triggerFlags are plain int32 varints, and no bit meaning is applied here.
            int tmp74 = object4.flags;
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest2);
            ProtoBuf.ProtoWriter.WriteInt32(tmp74, dest2);
            int tmp75 = object4.triggerFlags;
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest2);
            ProtoBuf.ProtoWriter.WriteInt32(tmp75, dest2);
        }
        
        /// <summary>
        /// Reads a bundle pack, creating it on first field when object5 is null. Nested messages
        /// merge into any existing display info and criteria, and content entries append to the
        /// existing list.
        /// </summary>
        private static Belsavel.BundlePacks.BundlePackMessage Read(Belsavel.BundlePacks.BundlePackMessage object5, ProtoBuf.ProtoReader source2) {
            int num4;
            while (((num4 = source2.ReadFieldHeader()) > 0)) {
                switch (num4) {
                    case 1:
                        if ((object5 == null)) {
                            Belsavel.BundlePacks.BundlePackMessage tmp76 = new Belsavel.BundlePacks.BundlePackMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp76, source2);
                            object5 = tmp76;
                        }
                        string tmp77 = source2.ReadString();
                        if ((tmp77 != null)) {
                            object5.type = tmp77;
                        }
                        break;
                    case 2:
                        if ((object5 == null)) {
                            Belsavel.BundlePacks.BundlePackMessage tmp79 = new Belsavel.BundlePacks.BundlePackMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp79, source2);
                            object5 = tmp79;
                        }
                        int tmp78 = source2.ReadInt32();
                        object5.bundleId = tmp78;
                        break;
                    case 3:
                        if ((object5 == null)) {
                            Belsavel.BundlePacks.BundlePackMessage tmp81 = new Belsavel.BundlePacks.BundlePackMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp81, source2);
                            object5 = tmp81;
                        }
                        string tmp82 = source2.ReadString();
                        if ((tmp82 != null)) {
                            object5.productId = tmp82;
                        }
                        break;
                    case 4:
                        if ((object5 == null)) {
                            Belsavel.BundlePacks.BundlePackMessage tmp84 = new Belsavel.BundlePacks.BundlePackMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp84, source2);
                            object5 = tmp84;
                        }
                        long tmp83 = source2.ReadInt64();
                        object5.startTime = tmp83;
                        break;
                    case 5:
                        if ((object5 == null)) {
                            Belsavel.BundlePacks.BundlePackMessage tmp86 = new Belsavel.BundlePacks.BundlePackMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp86, source2);
                            object5 = tmp86;
                        }
                        long tmp85 = source2.ReadInt64();
                        object5.endTime = tmp85;
                        break;
                    case 6:
                        if ((object5 == null)) {
                            Belsavel.BundlePacks.BundlePackMessage tmp88 = new Belsavel.BundlePacks.BundlePackMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp88, source2);
                            object5 = tmp88;
                        }
                        // The current displayInfo is passed down so that a second field-6
                        // occurrence merges into it instead of replacing it. When it is null, the
                        // nested Read creates one.
                        Belsavel.BundlePacks.BundlePackDisplayInfoMessage objs2 = object5.displayInfo;
                        ProtoBuf.SubItemToken tmp89 = ProtoBuf.ProtoReader.StartSubItem(source2);
                        Belsavel.BundlePacks.BundlePackDisplayInfoMessage tmp87 = Read(objs2, source2);
                        // EndSubItem restores the outer length bound, so the outer while loop
                        // resumes reading this message's remaining fields.
                        ProtoBuf.ProtoReader.EndSubItem(tmp89, source2);
                        Belsavel.BundlePacks.BundlePackDisplayInfoMessage tmp90 = tmp87;
                        if ((tmp90 != null)) {
                            object5.displayInfo = tmp90;
                        }
                        break;
                    case 7:
                        if ((object5 == null)) {
                            Belsavel.BundlePacks.BundlePackMessage tmp92 = new Belsavel.BundlePacks.BundlePackMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp92, source2);
                            object5 = tmp92;
                        }
                        long tmp91 = source2.ReadInt64();
                        object5.duration = tmp91;
                        break;
                    case 8:
                        if ((object5 == null)) {
                            Belsavel.BundlePacks.BundlePackMessage tmp94 = new Belsavel.BundlePacks.BundlePackMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp94, source2);
                            object5 = tmp94;
                        }
                        // As with featured ids, the original list reference is kept so that the
                        // assignment below happens only when a new list was created.
                        System.Collections.Generic.List<Belsavel.BundlePacks.BundlePackContentMessage> tmp95 = object5.content;
                        System.Collections.Generic.List<Belsavel.BundlePacks.BundlePackContentMessage> tmp93 = tmp95;
                        if ((tmp95 == null)) {
                            tmp95 = new System.Collections.Generic.List<Belsavel.BundlePacks.BundlePackContentMessage>();
                        }
                        // Content has no packed path. Each element is a separate length-delimited
                        // field-8 entry, gathered while consecutive headers keep field number 8.
                        int num5 = source2.FieldNumber;
                        do {
                            ProtoBuf.SubItemToken contentToken0 = ProtoBuf.ProtoReader.StartSubItem(source2);
                            // Passing null makes every element a fresh instance, so entries are
                            // appended and never merged into earlier ones.
                            Belsavel.BundlePacks.BundlePackContentMessage contentItem0 = Read(null as Belsavel.BundlePacks.BundlePackContentMessage, source2);
                            ProtoBuf.ProtoReader.EndSubItem(contentToken0, source2);
                            tmp95.Add(contentItem0);
                        }
                        while (source2.TryReadFieldHeader(num5));
                        System.Collections.Generic.List<Belsavel.BundlePacks.BundlePackContentMessage> tmp96;
                        tmp96 = ((tmp93 == tmp95) ? null : tmp95);
                        if ((tmp96 != null)) {
                            System.Collections.Generic.List<Belsavel.BundlePacks.BundlePackContentMessage> tmp97 = tmp96;
                            object5.content = tmp97;
                        }
                        break;
                    case 9:
                        if ((object5 == null)) {
                            Belsavel.BundlePacks.BundlePackMessage tmp99 = new Belsavel.BundlePacks.BundlePackMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp99, source2);
                            object5 = tmp99;
                        }
                        int tmp98 = source2.ReadInt32();
                        object5.minLevel = tmp98;
                        break;
                    case 10:
                        if ((object5 == null)) {
                            Belsavel.BundlePacks.BundlePackMessage tmp101 = new Belsavel.BundlePacks.BundlePackMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp101, source2);
                            object5 = tmp101;
                        }
                        int tmp100 = source2.ReadInt32();
                        object5.maxLevel = tmp100;
                        break;
                    case 11:
                        if ((object5 == null)) {
                            Belsavel.BundlePacks.BundlePackMessage tmp103 = new Belsavel.BundlePacks.BundlePackMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp103, source2);
                            object5 = tmp103;
                        }
                        long tmp102 = source2.ReadInt64();
                        object5.cooldown = tmp102;
                        break;
                    case 12:
                        if ((object5 == null)) {
                            Belsavel.BundlePacks.BundlePackMessage tmp105 = new Belsavel.BundlePacks.BundlePackMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp105, source2);
                            object5 = tmp105;
                        }
                        // An existing criteria object is merged into: its bools and seconds are
                        // overwritten and its purchase id array grows.
                        Belsavel.BundlePacks.BundlePackCriteriaMessage objs3 = object5.criteria;
                        ProtoBuf.SubItemToken tmp106 = ProtoBuf.ProtoReader.StartSubItem(source2);
                        Belsavel.BundlePacks.BundlePackCriteriaMessage tmp104 = Read(objs3, source2);
                        ProtoBuf.ProtoReader.EndSubItem(tmp106, source2);
                        Belsavel.BundlePacks.BundlePackCriteriaMessage tmp107 = tmp104;
                        if ((tmp107 != null)) {
                            object5.criteria = tmp107;
                        }
                        break;
                    case 13:
                        if ((object5 == null)) {
                            Belsavel.BundlePacks.BundlePackMessage tmp109 = new Belsavel.BundlePacks.BundlePackMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp109, source2);
                            object5 = tmp109;
                        }
                        int tmp108 = source2.ReadInt32();
                        object5.flags = tmp108;
                        break;
                    case 14:
                        if ((object5 == null)) {
                            Belsavel.BundlePacks.BundlePackMessage tmp111 = new Belsavel.BundlePacks.BundlePackMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp111, source2);
                            object5 = tmp111;
                        }
                        int tmp110 = source2.ReadInt32();
                        object5.triggerFlags = tmp110;
                        break;
                    default:
                        if ((object5 == null)) {
                            Belsavel.BundlePacks.BundlePackMessage tmp113 = new Belsavel.BundlePacks.BundlePackMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp113, source2);
                            object5 = tmp113;
                        }
                        // Skipping here lets a bundle pack carry field numbers above 14, or
                        // unknown ones, without failing the read.
                        source2.SkipField();
                        break;
                }
            }
            if ((object5 == null)) {
                Belsavel.BundlePacks.BundlePackMessage tmp114 = new Belsavel.BundlePacks.BundlePackMessage();
                ProtoBuf.ProtoReader.NoteObject(tmp114, source2);
                object5 = tmp114;
            }
            return object5;
        }
        
        /// <summary>
        /// Writes the notice wrapper, whose only content is an optional nested display notice in
        /// field 1. When that is null, the wrapper is written with zero bytes of body.
        /// </summary>
        private static void Write(Belsavel.DisplayNotice.BundlePackNoticeMessage object6, ProtoBuf.ProtoWriter dest3) {
            if ((object6.GetType() != typeof(Belsavel.DisplayNotice.BundlePackNoticeMessage))) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.DisplayNotice.BundlePackNoticeMessage), object6.GetType());
            }
            Belsavel.DisplayNotice.DisplayNoticeMessage tmp115 = object6.displayNotice;
            if ((tmp115 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest3);
                ProtoBuf.SubItemToken tmp116 = ProtoBuf.ProtoWriter.StartSubItem(tmp115, dest3);
                Write(tmp115, dest3);
                ProtoBuf.ProtoWriter.EndSubItem(tmp116, dest3);
            }
        }
        
        /// <summary>
        /// Reads the wrapper, merging the nested display notice into any existing one and skipping
        /// every other field number.
        /// </summary>
        private static Belsavel.DisplayNotice.BundlePackNoticeMessage Read(Belsavel.DisplayNotice.BundlePackNoticeMessage object7, ProtoBuf.ProtoReader source3) {
            int num6;
            while (((num6 = source3.ReadFieldHeader()) > 0)) {
                switch (num6) {
                    case 1:
                        if ((object7 == null)) {
                            Belsavel.DisplayNotice.BundlePackNoticeMessage tmp117 = new Belsavel.DisplayNotice.BundlePackNoticeMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp117, source3);
                            object7 = tmp117;
                        }
                        Belsavel.DisplayNotice.DisplayNoticeMessage objs4 = object7.displayNotice;
                        ProtoBuf.SubItemToken tmp118 = ProtoBuf.ProtoReader.StartSubItem(source3);
                        // The DisplayNoticeMessage overload of Read is picked by the argument
                        // type, and it returns the merged or newly created notice.
                        Belsavel.DisplayNotice.DisplayNoticeMessage tmp119 = Read(objs4, source3);
                        ProtoBuf.ProtoReader.EndSubItem(tmp118, source3);
                        Belsavel.DisplayNotice.DisplayNoticeMessage tmp120 = tmp119;
                        if ((tmp120 != null)) {
                            object7.displayNotice = tmp120;
                        }
                        break;
                    default:
                        if ((object7 == null)) {
                            Belsavel.DisplayNotice.BundlePackNoticeMessage tmp122 = new Belsavel.DisplayNotice.BundlePackNoticeMessage();
                            ProtoBuf.ProtoReader.NoteObject(tmp122, source3);
                            object7 = tmp122;
                        }
                        source3.SkipField();
                        break;
                }
            }
            // An empty wrapper comes back as a new instance whose displayNotice is left as the
            // constructor sets it.
            if ((object7 == null)) {
                Belsavel.DisplayNotice.BundlePackNoticeMessage tmp123 = new Belsavel.DisplayNotice.BundlePackNoticeMessage();
                ProtoBuf.ProtoReader.NoteObject(tmp123, source3);
                object7 = tmp123;
            }
            return object7;
        }
        
        /// <summary>
        /// Writes the top-level info message: the user bundle pack state as field 1 and the bundle
        /// pack dictionary as field 2, each as a sub-item and each omitted when null.
        /// </summary>
        private static void Write(Belsavel.BundlePacks.BundlePacksInfoMessage object8, ProtoBuf.ProtoWriter dest4) {
            if ((object8.GetType() != typeof(Belsavel.BundlePacks.BundlePacksInfoMessage))) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.BundlePacks.BundlePacksInfoMessage), object8.GetType());
            }
            Belsavel.BundlePacks.UserBundlePackMessage tmp124 = object8.userBundlePack;
            if ((tmp124 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest4);
                ProtoBuf.SubItemToken tmp125 = ProtoBuf.ProtoWriter.StartSubItem(tmp124, dest4);
                Write(tmp124, dest4);
                ProtoBuf.ProtoWriter.EndSubItem(tmp125, dest4);
            }
            // The dictionary is written after the user entry, so field order on the wire is 1 then
            // 2. A reader handles either order.
            Belsavel.BundlePacks.BundlePacksDictionaryMessage tmp126 = object8.bundlePacks;
            if ((tmp126 != null)) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest4);
                ProtoBuf.SubItemToken tmp127 = ProtoBuf.ProtoWriter.StartSubItem(tmp126, dest4);
                Write(tmp126, dest4);
                ProtoBuf.ProtoWriter.EndSubItem(tmp127, dest4);
            }
        }
    }
}
