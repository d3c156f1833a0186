/*
 * Reads and writes protobuf data for user game state: rewarded-video sequence data, scheduled item
 * grants, user settings, tutorial progress, world event results, value pack notices, 3D vectors
 * and wall decorations. Most types get a static Write and Read overload on the partial GarnoLor
 * type model, and wall decorations get only a Write. Each Write checks the exact runtime type,
 * then emits fields in number order. Nested messages go to the matching Write overload inside a
 * length-prefixed sub-item. Each Read loops over field headers until the reader reports the end,
 * switches on the field number, creates its target lazily and skips unknown fields. Field numbers
 * and wire types in a Write must match the cases of its Read.
 */
using pb = global::ProtoBuf;
using scg = global::System.Collections.Generic;
namespace Belsavel.Core.Protobuf {

  public sealed partial class GarnoLor : global::ProtoBuf.Meta.TypeModel {

  #region Messages

        /// <summary>
        /// Both ints are written unconditionally, so a zero still costs a tag and a value byte. For
        /// example, startTimestamp 0 is emitted as the field-1 varint tag (1&lt;&lt;3|0 = 8)
        /// followed by a single 0 byte.
        /// </summary>
        static void Write(Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage obj, global::ProtoBuf.ProtoWriter dest) { 
            // The check is for the exact type, not assignability. A derived instance throws here
            // instead of having only its base fields written, so subclasses need their own
            // handling.
            if (obj.GetType() != typeof(Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage), obj.GetType());
            { int val = obj.startTimestamp;
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
              global::ProtoBuf.ProtoWriter.WriteInt32(val, dest); }
            { int val = obj.lastSequenceIndex;
              // WriteInt32 uses plain varint encoding, so a negative index is sign-extended. For
              // example, -1 takes ten bytes after the tag, while 5 takes one.
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
              global::ProtoBuf.ProtoWriter.WriteInt32(val, dest); }
        }
        
        /// <summary>
        /// The incoming obj may be null or an existing instance to merge into. Fields present in
        /// the data overwrite their members, and absent fields keep whatever value obj already has.
        /// </summary>
        static Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage Read(Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage obj, global::ProtoBuf.ProtoReader source) { 
            // ReadFieldHeader returns 0 at the end of the current message or enclosing sub-item,
            // which ends the loop. Any positive result is the field number that the switch
            // dispatches on.
            int num; while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                // The instance is only created once some field is seen. NoteObject registers it
                // with the reader before its members are filled.
                case 1: if(obj == null) { Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage o = new Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    obj.startTimestamp = source.ReadInt32();
                    continue;
                case 2: if(obj == null) { Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage o = new Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    obj.lastSequenceIndex = source.ReadInt32();
                    continue;
                // Unknown field numbers are skipped according to their wire type, so data carrying
                // extra fields still reads. The break only leaves the switch, and the while loop
                // then fetches the next header, just as continue does.
                default: if(obj == null) { Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage o = new Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    source.SkipField();
                    break;
            } } if(obj == null) { Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage o = new Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
            // Because of the null check just above, a zero-length payload, where the loop body
            // never runs, still returns a fresh instance and never null.
            return obj;
        }
        
        /// <summary>
        /// Each list element is written as its own field-1 record, not as one packed block. A list
        /// of three quantities yields three consecutive length-prefixed field-1 entries, and a null
        /// list writes nothing.
        /// </summary>
        static void Write(Belsavel.Items.UserScheduledItemGrantPerThresholdMessage obj, global::ProtoBuf.ProtoWriter dest) { 
            if (obj.GetType() != typeof(Belsavel.Items.UserScheduledItemGrantPerThresholdMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Items.UserScheduledItemGrantPerThresholdMessage), obj.GetType());
            if (obj.itemQuantities != null) {
              foreach (var val in obj.itemQuantities) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                // StartSubItem and EndSubItem bracket the element's Write so the length prefix
                // covers exactly the bytes it produced. The token from StartSubItem must be handed
                // to the matching EndSubItem.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
              }
            }
        }
        
        /// <summary>
        /// Field 1 may arrive as a run of consecutive records, and the run is gathered into
        /// obj.itemQuantities in a single pass of the do-while.
        /// </summary>
        static Belsavel.Items.UserScheduledItemGrantPerThresholdMessage Read(Belsavel.Items.UserScheduledItemGrantPerThresholdMessage obj, global::ProtoBuf.ProtoReader source) { 
            int num; while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1: if(obj == null) { Belsavel.Items.UserScheduledItemGrantPerThresholdMessage o = new Belsavel.Items.UserScheduledItemGrantPerThresholdMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    // When a list already exists, new items are appended to that same instance,
                    // the swap below yields null and nothing is reassigned. Only a missing list is
                    // replaced by a freshly created one. For example, an existing list [a] plus
                    // two incoming records becomes [a, b, c] in place.
                    var newRef_obj_1 = obj.itemQuantities;
                    var oldRef_obj_1 = newRef_obj_1;
                            if (newRef_obj_1 == null) newRef_obj_1 = new scg::List<Belsavel.Items.ItemQuantityMessage>();
                    // The field number of the run is remembered for TryReadFieldHeader. It
                    // consumes the next header only when that header has the same number, and
                    // otherwise leaves it for the outer ReadFieldHeader loop.
                    int startField = source.FieldNumber;
                    do {
                        // newKey starts as null, so the element Read creates a separate instance
                        // for every record instead of merging all records into one object.
                        Belsavel.Items.ItemQuantityMessage newKey = null; global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source); newKey = Read(newKey, source); 
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        newRef_obj_1.Add(newKey);
                    } while (source.TryReadFieldHeader(startField));
                    {var swapLocal = newRef_obj_1 == oldRef_obj_1 ? null : newRef_obj_1; if (swapLocal is object) { obj.itemQuantities = swapLocal; } }
                    // If field 1 appears again later, separated by other fields, the next run
                    // appends to the list assigned here.
                    continue;
                default: if(obj == null) { Belsavel.Items.UserScheduledItemGrantPerThresholdMessage o = new Belsavel.Items.UserScheduledItemGrantPerThresholdMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    source.SkipField();
                    break;
            } } if(obj == null) { Belsavel.Items.UserScheduledItemGrantPerThresholdMessage o = new Belsavel.Items.UserScheduledItemGrantPerThresholdMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
            return obj;
        }
        
        /// <summary>
        /// The two sub-messages are written only when non-null, so the reader keeps its existing
        /// value for an omitted field. The boolean is always written, even when false.
        /// </summary>
        static void Write(Belsavel.Core.GameContext.UserSettingsMessage obj, global::ProtoBuf.ProtoWriter dest) { 
            if (obj.GetType() != typeof(Belsavel.Core.GameContext.UserSettingsMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.GameContext.UserSettingsMessage), obj.GetType());
            if (obj.soundSettings != null) { var val = obj.soundSettings; 
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest); }
            { bool val = obj.isMultiDeviceEnabled;
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
              // WriteBoolean emits the value as a varint, 1 for true and 0 for false, so the field
              // costs two bytes including its tag.
              global::ProtoBuf.ProtoWriter.WriteBoolean(val, dest); }
            if (obj.notificationSettings != null) { var val = obj.notificationSettings; 
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest); }
        }
        
        /// <summary>
        /// Fields 1 and 3 are nested messages, read inside a sub-item whose bounds make the inner
        /// ReadFieldHeader loop stop at the right place.
        /// </summary>
        static Belsavel.Core.GameContext.UserSettingsMessage Read(Belsavel.Core.GameContext.UserSettingsMessage obj, global::ProtoBuf.ProtoReader source) { 
            int num; while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1: if(obj == null) { Belsavel.Core.GameContext.UserSettingsMessage o = new Belsavel.Core.GameContext.UserSettingsMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    var newRef_obj_1 = obj.soundSettings;
                    // The current soundSettings is passed into the nested Read, so incoming fields
                    // merge into the existing object instead of replacing it. If field 1 occurs
                    // twice, the second occurrence merges into the result of the first. The member
                    // is reassigned only when the nested Read returns a non-null value.
                    global::ProtoBuf.SubItemToken token_obj_0 = global::ProtoBuf.ProtoReader.StartSubItem(source); newRef_obj_1 = Read(newRef_obj_1, source); 
                global::ProtoBuf.ProtoReader.EndSubItem(token_obj_0, source);
                    {var swapLocal = newRef_obj_1; if (swapLocal != null) { obj.soundSettings = swapLocal; } }
                    continue;
                case 2: if(obj == null) { Belsavel.Core.GameContext.UserSettingsMessage o = new Belsavel.Core.GameContext.UserSettingsMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    // ReadBoolean matches the varint written by WriteBoolean, and any non-zero
                    // value reads as true.
                    obj.isMultiDeviceEnabled = source.ReadBoolean();
                    continue;
                case 3: if(obj == null) { Belsavel.Core.GameContext.UserSettingsMessage o = new Belsavel.Core.GameContext.UserSettingsMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    // This follows the same merge-into-existing pattern as soundSettings, using
                    // its own token so the two sub-item scopes stay independent.
                    var newRef_obj_3 = obj.notificationSettings;
                    global::ProtoBuf.SubItemToken token_obj_2 = global::ProtoBuf.ProtoReader.StartSubItem(source); newRef_obj_3 = Read(newRef_obj_3, source); 
                global::ProtoBuf.ProtoReader.EndSubItem(token_obj_2, source);
                    {var swapLocal = newRef_obj_3; if (swapLocal != null) { obj.notificationSettings = swapLocal; } }
                    continue;
                default: if(obj == null) { Belsavel.Core.GameContext.UserSettingsMessage o = new Belsavel.Core.GameContext.UserSettingsMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    source.SkipField();
                    break;
            } } if(obj == null) { Belsavel.Core.GameContext.UserSettingsMessage o = new Belsavel.Core.GameContext.UserSettingsMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
            return obj;
        }
        
        /// <summary>
        /// All three ints are written unconditionally as varints under fields 1 to 3, so a
        /// default-valued progress record still produces six bytes when each value is below 128.
        /// </summary>
        static void Write(Belsavel.Tutorials.UserTutorialProgressMessage obj, global::ProtoBuf.ProtoWriter dest) { 
            if (obj.GetType() != typeof(Belsavel.Tutorials.UserTutorialProgressMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Tutorials.UserTutorialProgressMessage), obj.GetType());
            { int val = obj.tutorialId;
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
              global::ProtoBuf.ProtoWriter.WriteInt32(val, dest); }
            { int val = obj.stepId;
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
              global::ProtoBuf.ProtoWriter.WriteInt32(val, dest); }
            { int val = obj._state;
              // The value comes from the _state field itself and goes out as a plain int32, with
              // no conversion applied on the way.
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
              global::ProtoBuf.ProtoWriter.WriteInt32(val, dest); }
        }
        
        /// <summary>
        /// Each case overwrites exactly one member. When merging into an existing instance, a
        /// payload holding only field 2 changes stepId and nothing else.
        /// </summary>
        static Belsavel.Tutorials.UserTutorialProgressMessage Read(Belsavel.Tutorials.UserTutorialProgressMessage obj, global::ProtoBuf.ProtoReader source) { 
            int num; while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1: if(obj == null) { Belsavel.Tutorials.UserTutorialProgressMessage o = new Belsavel.Tutorials.UserTutorialProgressMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    obj.tutorialId = source.ReadInt32();
                    continue;
                case 2: if(obj == null) { Belsavel.Tutorials.UserTutorialProgressMessage o = new Belsavel.Tutorials.UserTutorialProgressMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    obj.stepId = source.ReadInt32();
                    continue;
                case 3: if(obj == null) { Belsavel.Tutorials.UserTutorialProgressMessage o = new Belsavel.Tutorials.UserTutorialProgressMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    // Assigns the _state field directly, mirroring the Write that reads it
                    // directly.
                    obj._state = source.ReadInt32();
                    continue;
                default: if(obj == null) { Belsavel.Tutorials.UserTutorialProgressMessage o = new Belsavel.Tutorials.UserTutorialProgressMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    source.SkipField();
                    break;
            } } if(obj == null) { Belsavel.Tutorials.UserTutorialProgressMessage o = new Belsavel.Tutorials.UserTutorialProgressMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
            return obj;
        }
        
        /// <summary>
        /// The four arrays are each written as a repeated field of length-prefixed sub-messages
        /// under numbers 2, 5, 6 and 7, interleaved on the wire with the int fields 1, 3 and 4.
        /// </summary>
        static void Write(Belsavel.WorldEvent.UserWorldEventMessage obj, global::ProtoBuf.ProtoWriter dest) { 
            if (obj.GetType() != typeof(Belsavel.WorldEvent.UserWorldEventMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.WorldEvent.UserWorldEventMessage), obj.GetType());
            { int val = obj.userCount;
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
              global::ProtoBuf.ProtoWriter.WriteInt32(val, dest); }
            if (obj.completedUserRewards != null) {
              // Null entries are skipped, so the array [r1, null, r2] is written as two field-2
              // records and reads back as a two-element array.
              foreach (var val in obj.completedUserRewards) { if (val is null) continue;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
              }
            }
            { int val = obj.previousWorldEventId;
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
              // Fields appear on the wire in the order written here, but the Read dispatches by
              // number and accepts them in any order.
              global::ProtoBuf.ProtoWriter.WriteInt32(val, dest); }
            { int val = obj.previousUserCount;
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
              global::ProtoBuf.ProtoWriter.WriteInt32(val, dest); }
            if (obj.previousCompletedUserRewards != null) {
              foreach (var val in obj.previousCompletedUserRewards) { if (val is null) continue;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
              }
            }
            if (obj.completedCommunityRewards != null) {
              foreach (var val in obj.completedCommunityRewards) { if (val is null) continue;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
              }
            }
            if (obj.previousCompletedCommunityRewards != null) {
              foreach (var val in obj.previousCompletedCommunityRewards) { if (val is null) continue;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
              }
            }
        }
        
        /// <summary>
        /// Array fields grow by concatenation rather than by replacement. Data read into an
        /// existing instance adds to its arrays instead of clearing them.
        /// </summary>
        static Belsavel.WorldEvent.UserWorldEventMessage Read(Belsavel.WorldEvent.UserWorldEventMessage obj, global::ProtoBuf.ProtoReader source) { 
            int num; while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1: if(obj == null) { Belsavel.WorldEvent.UserWorldEventMessage o = new Belsavel.WorldEvent.UserWorldEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    obj.userCount = source.ReadInt32();
                    continue;
                case 2: if(obj == null) { Belsavel.WorldEvent.UserWorldEventMessage o = new Belsavel.WorldEvent.UserWorldEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    // The current array is kept aside and the incoming run is collected into a
                    // temporary list, because an array cannot grow in place.
                    var newRef_obj_2 = obj.completedUserRewards;
                    var newVal_obj_2 = new scg::List<Belsavel.WorldEvent.WorldEventItemRewardMessage>();
                    // startField is declared here, and because every case shares the switch
                    // block's scope, the later cases reassign it rather than declare it again.
                    int startField = source.FieldNumber;
                    do {
                        Belsavel.WorldEvent.WorldEventItemRewardMessage newKey = null; global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source); newKey = Read(newKey, source); 
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        newVal_obj_2.Add(newKey);
                    } while (source.TryReadFieldHeader(startField));
                    // A null current array counts as length 0. For example, an existing length of
                    // 2 plus three records in the run gives a new array of 5, with the old items
                    // at 0–1 and the new ones at 2–4.
                    int newVal_obj_2_len = newRef_obj_2 == null ? 0 : newRef_obj_2.Length;
                    var newArr_obj_2 = new Belsavel.WorldEvent.WorldEventItemRewardMessage[newVal_obj_2_len + newVal_obj_2.Count];
                    // The copy of the old items is skipped when the length is 0, which also covers
                    // a null array, so CopyTo is never called on null.
                    if(newVal_obj_2_len != 0) newRef_obj_2.CopyTo(newArr_obj_2, 0);
                    newVal_obj_2.CopyTo(newArr_obj_2, newVal_obj_2_len);
                    // The member receives a new array reference. Any other holder of the previous
                    // array does not see the added items.
                    obj.completedUserRewards = newArr_obj_2;
                    continue;
                case 3: if(obj == null) { Belsavel.WorldEvent.UserWorldEventMessage o = new Belsavel.WorldEvent.UserWorldEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    obj.previousWorldEventId = source.ReadInt32();
                    continue;
                case 4: if(obj == null) { Belsavel.WorldEvent.UserWorldEventMessage o = new Belsavel.WorldEvent.UserWorldEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    obj.previousUserCount = source.ReadInt32();
                    continue;
                case 5: if(obj == null) { Belsavel.WorldEvent.UserWorldEventMessage o = new Belsavel.WorldEvent.UserWorldEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    var newRef_obj_5 = obj.previousCompletedUserRewards;
                    var newVal_obj_5 = new scg::List<Belsavel.WorldEvent.WorldEventItemRewardMessage>();
                    // Case 2 may not have run for this message, so startField has to be assigned
                    // here before the do-while uses it.
                    startField = source.FieldNumber;
                    do {
                        Belsavel.WorldEvent.WorldEventItemRewardMessage newKey = null; global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source); newKey = Read(newKey, source); 
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        newVal_obj_5.Add(newKey);
                    } while (source.TryReadFieldHeader(startField));
                    // Same sizing as for field 2. If field 5 shows up in two separate runs, each
                    // run allocates a new array and copies everything gathered so far.
                    int newVal_obj_5_len = newRef_obj_5 == null ? 0 : newRef_obj_5.Length;
                    var newArr_obj_5 = new Belsavel.WorldEvent.WorldEventItemRewardMessage[newVal_obj_5_len + newVal_obj_5.Count];
                    if(newVal_obj_5_len != 0) newRef_obj_5.CopyTo(newArr_obj_5, 0);
                    newVal_obj_5.CopyTo(newArr_obj_5, newVal_obj_5_len);
                    obj.previousCompletedUserRewards = newArr_obj_5;
                    continue;
                case 6: if(obj == null) { Belsavel.WorldEvent.UserWorldEventMessage o = new Belsavel.WorldEvent.UserWorldEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    var newRef_obj_6 = obj.completedCommunityRewards;
                    var newVal_obj_6 = new scg::List<Belsavel.WorldEvent.WorldEventItemRewardMessage>();
                    startField = source.FieldNumber;
                    do {
                        Belsavel.WorldEvent.WorldEventItemRewardMessage newKey = null; global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source); newKey = Read(newKey, source); 
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        newVal_obj_6.Add(newKey);
                    } while (source.TryReadFieldHeader(startField));
                    // Same concatenation for completedCommunityRewards.
                    int newVal_obj_6_len = newRef_obj_6 == null ? 0 : newRef_obj_6.Length;
                    var newArr_obj_6 = new Belsavel.WorldEvent.WorldEventItemRewardMessage[newVal_obj_6_len + newVal_obj_6.Count];
                    if(newVal_obj_6_len != 0) newRef_obj_6.CopyTo(newArr_obj_6, 0);
                    newVal_obj_6.CopyTo(newArr_obj_6, newVal_obj_6_len);
                    obj.completedCommunityRewards = newArr_obj_6;
                    continue;
                case 7: if(obj == null) { Belsavel.WorldEvent.UserWorldEventMessage o = new Belsavel.WorldEvent.UserWorldEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    var newRef_obj_7 = obj.previousCompletedCommunityRewards;
                    var newVal_obj_7 = new scg::List<Belsavel.WorldEvent.WorldEventItemRewardMessage>();
                    startField = source.FieldNumber;
                    do {
                        Belsavel.WorldEvent.WorldEventItemRewardMessage newKey = null; global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source); newKey = Read(newKey, source); 
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        newVal_obj_7.Add(newKey);
                    } while (source.TryReadFieldHeader(startField));
                    // Same concatenation for previousCompletedCommunityRewards.
                    int newVal_obj_7_len = newRef_obj_7 == null ? 0 : newRef_obj_7.Length;
                    var newArr_obj_7 = new Belsavel.WorldEvent.WorldEventItemRewardMessage[newVal_obj_7_len + newVal_obj_7.Count];
                    if(newVal_obj_7_len != 0) newRef_obj_7.CopyTo(newArr_obj_7, 0);
                    newVal_obj_7.CopyTo(newArr_obj_7, newVal_obj_7_len);
                    obj.previousCompletedCommunityRewards = newArr_obj_7;
                    continue;
                default: if(obj == null) { Belsavel.WorldEvent.UserWorldEventMessage o = new Belsavel.WorldEvent.UserWorldEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    source.SkipField();
                    break;
            } } if(obj == null) { Belsavel.WorldEvent.UserWorldEventMessage o = new Belsavel.WorldEvent.UserWorldEventMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
            return obj;
        }
        
        /// <summary>
        /// The only field is an optional nested message. A null displayNotice produces an empty
        /// payload, which the Read turns into a new instance with displayNotice left unset.
        /// </summary>
        static void Write(Belsavel.DisplayNotice.ValuePackNoticeMessage obj, global::ProtoBuf.ProtoWriter dest) { 
            if (obj.GetType() != typeof(Belsavel.DisplayNotice.ValuePackNoticeMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.DisplayNotice.ValuePackNoticeMessage), obj.GetType());
            if (obj.displayNotice != null) { var val = obj.displayNotice; 
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
                Write(val, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest); }
        }
        
        static Belsavel.DisplayNotice.ValuePackNoticeMessage Read(Belsavel.DisplayNotice.ValuePackNoticeMessage obj, global::ProtoBuf.ProtoReader source) { 
            int num; while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1: if(obj == null) { Belsavel.DisplayNotice.ValuePackNoticeMessage o = new Belsavel.DisplayNotice.ValuePackNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    // The existing displayNotice is passed in so its fields are merged with the
                    // incoming ones. The member is replaced only by a non-null result.
                    var newRef_obj_1 = obj.displayNotice;
                    global::ProtoBuf.SubItemToken token_obj_0 = global::ProtoBuf.ProtoReader.StartSubItem(source); newRef_obj_1 = Read(newRef_obj_1, source); 
                global::ProtoBuf.ProtoReader.EndSubItem(token_obj_0, source);
                    {var swapLocal = newRef_obj_1; if (swapLocal != null) { obj.displayNotice = swapLocal; } }
                    continue;
                default: if(obj == null) { Belsavel.DisplayNotice.ValuePackNoticeMessage o = new Belsavel.DisplayNotice.ValuePackNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    source.SkipField();
                    break;
            } } if(obj == null) { Belsavel.DisplayNotice.ValuePackNoticeMessage o = new Belsavel.DisplayNotice.ValuePackNoticeMessage(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
            return obj;
        }
        
        /// <summary>
        /// Each component is written as a fixed four-byte float regardless of its value. A full
        /// vector always costs 15 bytes: three one-byte tags plus three four-byte values.
        /// </summary>
        static void Write(Vector3Message obj, global::ProtoBuf.ProtoWriter dest) { 
            if (obj.GetType() != typeof(Vector3Message)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Vector3Message), obj.GetType());
            { float val = obj.x;
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, dest);
              global::ProtoBuf.ProtoWriter.WriteSingle(val, dest); }
            { float val = obj.y;
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, dest);
              global::ProtoBuf.ProtoWriter.WriteSingle(val, dest); }
            { float val = obj.z;
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, dest);
              global::ProtoBuf.ProtoWriter.WriteSingle(val, dest); }
        }
        
        /// <summary>
        /// A component missing from the data keeps whatever value the target already holds.
        /// </summary>
        static Vector3Message Read(Vector3Message obj, global::ProtoBuf.ProtoReader source) { 
            int num; while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1: if(obj == null) { Vector3Message o = new Vector3Message(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    // ReadSingle expects the Fixed32 payload that the Write emits for fields 1 to
                    // 3. Changing the wire type on one side alone breaks the pairing.
                    obj.x = source.ReadSingle();
                    continue;
                case 2: if(obj == null) { Vector3Message o = new Vector3Message(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    obj.y = source.ReadSingle();
                    continue;
                case 3: if(obj == null) { Vector3Message o = new Vector3Message(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    obj.z = source.ReadSingle();
                    continue;
                default: if(obj == null) { Vector3Message o = new Vector3Message(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
                    source.SkipField();
                    break;
            } } if(obj == null) { Vector3Message o = new Vector3Message(); global::ProtoBuf.ProtoReader.NoteObject(o, source); obj = o; }
            return obj;
        }
        
        /// <summary>
        /// itemId and heightIndex are int32 varints, and startTime is a 64-bit varint under field
        /// 3. All three are written even when zero.
        /// </summary>
        static void Write(Belsavel.CellBoard.WallDecorationMessage obj, global::ProtoBuf.ProtoWriter dest) { 
            if (obj.GetType() != typeof(Belsavel.CellBoard.WallDecorationMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.CellBoard.WallDecorationMessage), obj.GetType());
            { int val = obj.itemId;
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
              global::ProtoBuf.ProtoWriter.WriteInt32(val, dest); }
            { int val = obj.heightIndex;
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
              global::ProtoBuf.ProtoWriter.WriteInt32(val, dest); }
            { long val = obj.startTime;
              global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
              // WriteInt64 uses varint encoding, so small values stay short. For example, 300
              // encodes as the two bytes 0xAC 0x02, a large positive long takes up to nine bytes,
              // and a negative one takes ten.
              global::ProtoBuf.ProtoWriter.WriteInt64(val, dest); }
        }
        
  #endregion

  }
  
}
