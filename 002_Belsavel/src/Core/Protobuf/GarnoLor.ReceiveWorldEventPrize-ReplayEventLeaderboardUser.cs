/*
 * Converts five event and leaderboard message types to and from the protobuf wire format, with one
 * Write and one Read overload per type. Write emits fields in ascending field-number order. Read
 * loops over incoming field headers and fills an instance that it creates only when first needed.
 * Nested messages are framed as length-delimited sub-items, and overload resolution on the nested
 * type picks the matching Write or Read, so serializing one message recurses into, for example,
 * the ChangeEventMessage overloads. No state is kept between calls; all position and framing state
 * lives in the ProtoWriter or ProtoReader passed in.
 */
using System;
#pragma warning disable 1591, 0612, 3021
namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Writes fields 1 to 6 in order. Only the nested ChangeEventMessage and itemReward are
        /// skipped when null; the four scalar fields are written every time, even when they are
        /// zero or false.
        /// </summary>
        private static void Write(Belsavel.WorldEvent.ChangeEvents.ReceiveWorldEventPrizeChangeEventMessage obj, ProtoBuf.ProtoWriter dest)
        {
            // Only the exact class is accepted. A derived instance makes ThrowUnexpectedSubtype
            // raise an exception instead of being written as its base type, which would drop any
            // fields the subclass adds.
            if(!obj.GetType().Equals(typeof(Belsavel.WorldEvent.ChangeEvents.ReceiveWorldEventPrizeChangeEventMessage)))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.WorldEvent.ChangeEvents.ReceiveWorldEventPrizeChangeEventMessage), obj.GetType());
            // Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage = 1 OPTIONAL
            Belsavel.Core.ChangeEvents.ChangeEventMessage val_ChangeEventMessage = obj.ChangeEventMessage;
            // A null nested message is left out entirely, so a reader sees the field as absent and
            // keeps whatever value its instance already has.
            if(val_ChangeEventMessage != null)
            {
            // WireType.String marks a length-delimited payload; for field 1 the header byte is (1
            // << 3) | 2 = 0x0A.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            // StartSubItem opens the length-prefixed frame. Its token must be handed back to
            // EndSubItem in matching nesting order, which is what makes the prefix cover exactly
            // the bytes the nested Write produces.
            ProtoBuf.SubItemToken token_ChangeEventMessage = ProtoBuf.ProtoWriter.StartSubItem(val_ChangeEventMessage, dest);
            // Belsavel.Core.ChangeEvents.ChangeEventMessage
            Write(val_ChangeEventMessage, dest);
            // The frame must be closed before the next field header; otherwise field 2 would end
            // up inside the nested message.
            ProtoBuf.ProtoWriter.EndSubItem(token_ChangeEventMessage, dest);
            }
            // int worldEventId = 2 OPTIONAL
            System.Int32 val_worldEventId = obj.worldEventId;
                // No default check guards the scalars, so a worldEventId of 0 still costs two
                // bytes: header 0x10 and value 0x00.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                // Int32 values are varint encoded, so 300 becomes the bytes 0xAC 0x02, while any
                // negative value is sign-extended and takes ten bytes.
                ProtoBuf.ProtoWriter.WriteInt32(val_worldEventId, dest);
            // Belsavel.WorldEvent.WorldEventItemRewardMessage itemReward = 3 OPTIONAL
            Belsavel.WorldEvent.WorldEventItemRewardMessage val_itemReward = obj.itemReward;
            // Uses the same omit-on-null rule as field 1; the length-delimited header for field 3
            // is (3 << 3) | 2 = 0x1A.
            if(val_itemReward != null)
            {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token_itemReward = ProtoBuf.ProtoWriter.StartSubItem(val_itemReward, dest);
            // Belsavel.WorldEvent.WorldEventItemRewardMessage
            Write(val_itemReward, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token_itemReward, dest);
            }
            // int threshold = 4 OPTIONAL
            System.Int32 val_threshold = obj.threshold;
                // threshold is written unconditionally like worldEventId, behind header (4 << 3) |
                // 0 = 0x20.
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val_threshold, dest);
            // int userCount = 5 OPTIONAL
            System.Int32 val_userCount = obj.userCount;
                // userCount follows the same pattern, behind header (5 << 3) = 0x28.
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val_userCount, dest);
            // bool forCommunity = 6 OPTIONAL
            System.Boolean val_forCommunity = obj.forCommunity;
                // forCommunity is written even when false, behind header (6 << 3) = 0x30.
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
                // WriteBoolean emits a one-byte varint: 1 for true and 0 for false.
                ProtoBuf.ProtoWriter.WriteBoolean(val_forCommunity, dest);
        }
        
        /// <summary>
        /// Reads into obj, or into a new instance when obj is null. Callers must keep the returned
        /// reference, because it differs from the argument whenever obj was null. Fields absent
        /// from the input keep the values the instance already had.
        /// </summary>
        private static Belsavel.WorldEvent.ChangeEvents.ReceiveWorldEventPrizeChangeEventMessage Read(Belsavel.WorldEvent.ChangeEvents.ReceiveWorldEventPrizeChangeEventMessage obj, ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns the next field number and returns 0 once the current
            // sub-item or stream is used up, which ends the loop. The continue in each case goes
            // straight back to read the next header.
            while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                // Each case creates the instance lazily and calls NoteObject right after
                // construction, so the reader has the object registered before any nested content
                // is read for it.
                case 1:
                    // Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage = 1 OPTIONAL
                    if(obj == null) { obj = new Belsavel.WorldEvent.ChangeEvents.ReceiveWorldEventPrizeChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // The current nested value is passed to the nested Read as its target. The
                    // reference that Read returns, not this one, is what gets stored below.
                    Belsavel.Core.ChangeEvents.ChangeEventMessage val_ChangeEventMessage_ = obj.ChangeEventMessage;
                    // StartSubItem reads the length prefix and limits the reader to that many
                    // bytes, so the nested header loop stops at the end of the sub-message instead
                    // of consuming the parent's later fields.
                    ProtoBuf.SubItemToken token_ChangeEventMessage_ = ProtoBuf.ProtoReader.StartSubItem(source);
                    // reader: Belsavel.Core.ChangeEvents.ChangeEventMessage
                    Belsavel.Core.ChangeEvents.ChangeEventMessage sub_val_ChangeEventMessage_ = Read(val_ChangeEventMessage_, source);
                    // EndSubItem must run with the same token after the nested Read returns; it
                    // restores the outer limit before the parent reads its next field header.
                    ProtoBuf.ProtoReader.EndSubItem(token_ChangeEventMessage_, source);
                    Belsavel.Core.ChangeEvents.ChangeEventMessage val_ChangeEventMessage = sub_val_ChangeEventMessage_;
                    // A null result leaves the existing ChangeEventMessage untouched.
                    if(val_ChangeEventMessage != null) obj.ChangeEventMessage = val_ChangeEventMessage;
                    continue;
                case 2:
                    // int worldEventId = 2 OPTIONAL
                    if(obj == null) { obj = new Belsavel.WorldEvent.ChangeEvents.ReceiveWorldEventPrizeChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // Scalar fields are simply overwritten, so if worldEventId appears twice in
                    // the input, the last value wins.
                    System.Int32 val_worldEventId_ = source.ReadInt32();
                    obj.worldEventId = val_worldEventId_;
                    continue;
                case 3:
                    // Belsavel.WorldEvent.WorldEventItemRewardMessage itemReward = 3 OPTIONAL
                    if(obj == null) { obj = new Belsavel.WorldEvent.ChangeEvents.ReceiveWorldEventPrizeChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // itemReward follows the same target-in, result-out pattern as field 1, with
                    // its own sub-item frame.
                    Belsavel.WorldEvent.WorldEventItemRewardMessage val_itemReward_ = obj.itemReward;
                    ProtoBuf.SubItemToken token_itemReward_ = ProtoBuf.ProtoReader.StartSubItem(source);
                    // reader: Belsavel.WorldEvent.WorldEventItemRewardMessage
                    Belsavel.WorldEvent.WorldEventItemRewardMessage sub_val_itemReward_ = Read(val_itemReward_, source);
                    ProtoBuf.ProtoReader.EndSubItem(token_itemReward_, source);
                    Belsavel.WorldEvent.WorldEventItemRewardMessage val_itemReward = sub_val_itemReward_;
                    // A null nested result again keeps the previous itemReward.
                    if(val_itemReward != null) obj.itemReward = val_itemReward;
                    continue;
                case 4:
                    // int threshold = 4 OPTIONAL
                    if(obj == null) { obj = new Belsavel.WorldEvent.ChangeEvents.ReceiveWorldEventPrizeChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // The varint is read as a signed 32-bit value, which matches the WriteInt32 on
                    // the writing side.
                    System.Int32 val_threshold_ = source.ReadInt32();
                    obj.threshold = val_threshold_;
                    continue;
                case 5:
                    // int userCount = 5 OPTIONAL
                    if(obj == null) { obj = new Belsavel.WorldEvent.ChangeEvents.ReceiveWorldEventPrizeChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // userCount is overwritten on each occurrence, like the other scalars.
                    System.Int32 val_userCount_ = source.ReadInt32();
                    obj.userCount = val_userCount_;
                    continue;
                case 6:
                    // bool forCommunity = 6 OPTIONAL
                    if(obj == null) { obj = new Belsavel.WorldEvent.ChangeEvents.ReceiveWorldEventPrizeChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // forCommunity is set from the varint on each occurrence of field 6.
                    System.Boolean val_forCommunity_ = source.ReadBoolean();
                    obj.forCommunity = val_forCommunity_;
                    continue;
                // Unknown field numbers are consumed by SkipField according to their wire type.
                // Input carrying fields this reader does not know still parses, and those fields
                // are discarded.
                default:
                    if(obj == null) { obj = new Belsavel.WorldEvent.ChangeEvents.ReceiveWorldEventPrizeChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    continue;
            }
            // This is reached with obj still null when the message has no fields at all, for
            // example a zero-length sub-item. The method then returns a new instance with its
            // default values rather than null.
            if(obj == null) { obj = new Belsavel.WorldEvent.ChangeEvents.ReceiveWorldEventPrizeChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
            return obj;
        }
        
        /// <summary>
        /// All five fields are nested messages, so each is written only when non-null; an instance
        /// with every field null produces no bytes.
        /// </summary>
        private static void Write(Belsavel.ReplayEvent.ReplayEventDisplayInfoMessage obj, ProtoBuf.ProtoWriter dest)
        {
            // Subclasses are rejected here for the same reason as in the writer above.
            if(!obj.GetType().Equals(typeof(Belsavel.ReplayEvent.ReplayEventDisplayInfoMessage)))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.ReplayEvent.ReplayEventDisplayInfoMessage), obj.GetType());
            // StringToStringDictionaryMessage iconNames = 1 OPTIONAL
            StringToStringDictionaryMessage val_iconNames = obj.iconNames;
            if(val_iconNames != null)
            {
            // iconNames, displayStrings and images share the StringToStringDictionaryMessage
            // writer and differ only in field numbers 1, 2 and 3.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            // Each field opens its own frame, so the three dictionaries are kept apart on the wire
            // even though they share a type.
            ProtoBuf.SubItemToken token_iconNames = ProtoBuf.ProtoWriter.StartSubItem(val_iconNames, dest);
            // StringToStringDictionaryMessage
            Write(val_iconNames, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token_iconNames, dest);
            }
            // StringToStringDictionaryMessage displayStrings = 2 OPTIONAL
            StringToStringDictionaryMessage val_displayStrings = obj.displayStrings;
            if(val_displayStrings != null)
            {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token_displayStrings = ProtoBuf.ProtoWriter.StartSubItem(val_displayStrings, dest);
            // StringToStringDictionaryMessage
            Write(val_displayStrings, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token_displayStrings, dest);
            }
            // StringToStringDictionaryMessage images = 3 OPTIONAL
            StringToStringDictionaryMessage val_images = obj.images;
            if(val_images != null)
            {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token_images = ProtoBuf.ProtoWriter.StartSubItem(val_images, dest);
            // StringToStringDictionaryMessage
            Write(val_images, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token_images, dest);
            }
            // Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage tokenInfo = 4 OPTIONAL
            Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage val_tokenInfo = obj.tokenInfo;
            if(val_tokenInfo != null)
            {
            // tokenInfo and leaderboardInfo share the ReplayEventDisplayInfoHelpListMessage writer
            // under field numbers 4 and 5.
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token_tokenInfo = ProtoBuf.ProtoWriter.StartSubItem(val_tokenInfo, dest);
            // Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage
            Write(val_tokenInfo, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token_tokenInfo, dest);
            }
            // Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage leaderboardInfo = 5 OPTIONAL
            Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage val_leaderboardInfo = obj.leaderboardInfo;
            if(val_leaderboardInfo != null)
            {
            // For field 5 the length-delimited header is (5 << 3) | 2 = 0x2A.
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token_leaderboardInfo = ProtoBuf.ProtoWriter.StartSubItem(val_leaderboardInfo, dest);
            // Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage
            Write(val_leaderboardInfo, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token_leaderboardInfo, dest);
            }
        }
        
        /// <summary>
        /// Each of the five cases frames a nested read with StartSubItem and EndSubItem and stores
        /// the result only when non-null. The header loop and the lazy creation follow the same
        /// rules as the reader above.
        /// </summary>
        private static Belsavel.ReplayEvent.ReplayEventDisplayInfoMessage Read(Belsavel.ReplayEvent.ReplayEventDisplayInfoMessage obj, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    // StringToStringDictionaryMessage iconNames = 1 OPTIONAL
                    if(obj == null) { obj = new Belsavel.ReplayEvent.ReplayEventDisplayInfoMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // If field 1 arrives a second time, the iconNames stored from the first
                    // occurrence is passed back in as the target.
                    StringToStringDictionaryMessage val_iconNames_ = obj.iconNames;
                    ProtoBuf.SubItemToken token_iconNames_ = ProtoBuf.ProtoReader.StartSubItem(source);
                    // reader: StringToStringDictionaryMessage
                    StringToStringDictionaryMessage sub_val_iconNames_ = Read(val_iconNames_, source);
                    ProtoBuf.ProtoReader.EndSubItem(token_iconNames_, source);
                    StringToStringDictionaryMessage val_iconNames = sub_val_iconNames_;
                    // A null result keeps the existing iconNames.
                    if(val_iconNames != null) obj.iconNames = val_iconNames;
                    continue;
                case 2:
                    // StringToStringDictionaryMessage displayStrings = 2 OPTIONAL
                    if(obj == null) { obj = new Belsavel.ReplayEvent.ReplayEventDisplayInfoMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    StringToStringDictionaryMessage val_displayStrings_ = obj.displayStrings;
                    ProtoBuf.SubItemToken token_displayStrings_ = ProtoBuf.ProtoReader.StartSubItem(source);
                    // reader: StringToStringDictionaryMessage
                    StringToStringDictionaryMessage sub_val_displayStrings_ = Read(val_displayStrings_, source);
                    ProtoBuf.ProtoReader.EndSubItem(token_displayStrings_, source);
                    StringToStringDictionaryMessage val_displayStrings = sub_val_displayStrings_;
                    if(val_displayStrings != null) obj.displayStrings = val_displayStrings;
                    continue;
                case 3:
                    // StringToStringDictionaryMessage images = 3 OPTIONAL
                    if(obj == null) { obj = new Belsavel.ReplayEvent.ReplayEventDisplayInfoMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // images is read exactly like iconNames; only the field number and the
                    // property differ.
                    StringToStringDictionaryMessage val_images_ = obj.images;
                    ProtoBuf.SubItemToken token_images_ = ProtoBuf.ProtoReader.StartSubItem(source);
                    // reader: StringToStringDictionaryMessage
                    StringToStringDictionaryMessage sub_val_images_ = Read(val_images_, source);
                    ProtoBuf.ProtoReader.EndSubItem(token_images_, source);
                    StringToStringDictionaryMessage val_images = sub_val_images_;
                    if(val_images != null) obj.images = val_images;
                    continue;
                case 4:
                    // Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage tokenInfo = 4 OPTIONAL
                    if(obj == null) { obj = new Belsavel.ReplayEvent.ReplayEventDisplayInfoMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // tokenInfo and leaderboardInfo both use the help-list reader, each with its
                    // own frame and token.
                    Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage val_tokenInfo_ = obj.tokenInfo;
                    ProtoBuf.SubItemToken token_tokenInfo_ = ProtoBuf.ProtoReader.StartSubItem(source);
                    // reader: Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage
                    Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage sub_val_tokenInfo_ = Read(val_tokenInfo_, source);
                    ProtoBuf.ProtoReader.EndSubItem(token_tokenInfo_, source);
                    Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage val_tokenInfo = sub_val_tokenInfo_;
                    if(val_tokenInfo != null) obj.tokenInfo = val_tokenInfo;
                    continue;
                case 5:
                    // Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage leaderboardInfo = 5 OPTIONAL
                    if(obj == null) { obj = new Belsavel.ReplayEvent.ReplayEventDisplayInfoMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage val_leaderboardInfo_ = obj.leaderboardInfo;
                    ProtoBuf.SubItemToken token_leaderboardInfo_ = ProtoBuf.ProtoReader.StartSubItem(source);
                    // reader: Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage
                    Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage sub_val_leaderboardInfo_ = Read(val_leaderboardInfo_, source);
                    ProtoBuf.ProtoReader.EndSubItem(token_leaderboardInfo_, source);
                    Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage val_leaderboardInfo = sub_val_leaderboardInfo_;
                    if(val_leaderboardInfo != null) obj.leaderboardInfo = val_leaderboardInfo;
                    continue;
                // Unknown fields are skipped here too, so unknown input does not interrupt reading
                // of the known dictionaries.
                default:
                    if(obj == null) { obj = new Belsavel.ReplayEvent.ReplayEventDisplayInfoMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    continue;
            }
            // An empty display-info message still yields an instance whose five nested fields stay
            // as the constructor left them.
            if(obj == null) { obj = new Belsavel.ReplayEvent.ReplayEventDisplayInfoMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
            return obj;
        }
        
        /// <summary>
        /// Only the ChangeEventMessage wrapper is conditional. bonusAmount, eventId, startTime,
        /// userLevel and league are written as varints in field order 2 to 6, even when zero.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.ReplayEventGainInitialProgressBonusChangeEventMessage obj, ProtoBuf.ProtoWriter dest)
        {
            // The exact-type check applies here as well.
            if(!obj.GetType().Equals(typeof(Belsavel.Core.ChangeEvents.ReplayEventGainInitialProgressBonusChangeEventMessage)))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.ReplayEventGainInitialProgressBonusChangeEventMessage), obj.GetType());
            // Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage = 1 OPTIONAL
            Belsavel.Core.ChangeEvents.ChangeEventMessage val_ChangeEventMessage = obj.ChangeEventMessage;
            if(val_ChangeEventMessage != null)
            {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token_ChangeEventMessage = ProtoBuf.ProtoWriter.StartSubItem(val_ChangeEventMessage, dest);
            // Belsavel.Core.ChangeEvents.ChangeEventMessage
            Write(val_ChangeEventMessage, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token_ChangeEventMessage, dest);
            }
            // int bonusAmount = 2 OPTIONAL
            System.Int32 val_bonusAmount = obj.bonusAmount;
                // bonusAmount of 0 is still written as the two bytes 0x10 0x00.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val_bonusAmount, dest);
            // int eventId = 3 OPTIONAL
            System.Int32 val_eventId = obj.eventId;
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val_eventId, dest);
            // int startTime = 4 OPTIONAL
            System.Int32 val_startTime = obj.startTime;
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val_startTime, dest);
            // int userLevel = 5 OPTIONAL
            System.Int32 val_userLevel = obj.userLevel;
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val_userLevel, dest);
            // int league = 6 OPTIONAL
            System.Int32 val_league = obj.league;
                // league is field 6 here, while the leaderboard user message below carries its own
                // league as field 4.
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val_league, dest);
        }
        
        /// <summary>
        /// Follows the same lazy-creation and last-value-wins rules as the readers above.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.ReplayEventGainInitialProgressBonusChangeEventMessage Read(Belsavel.Core.ChangeEvents.ReplayEventGainInitialProgressBonusChangeEventMessage obj, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    // Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage = 1 OPTIONAL
                    if(obj == null) { obj = new Belsavel.Core.ChangeEvents.ReplayEventGainInitialProgressBonusChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // The nested wrapper is read into its current value and replaced only by a
                    // non-null result.
                    Belsavel.Core.ChangeEvents.ChangeEventMessage val_ChangeEventMessage_ = obj.ChangeEventMessage;
                    ProtoBuf.SubItemToken token_ChangeEventMessage_ = ProtoBuf.ProtoReader.StartSubItem(source);
                    // reader: Belsavel.Core.ChangeEvents.ChangeEventMessage
                    Belsavel.Core.ChangeEvents.ChangeEventMessage sub_val_ChangeEventMessage_ = Read(val_ChangeEventMessage_, source);
                    ProtoBuf.ProtoReader.EndSubItem(token_ChangeEventMessage_, source);
                    Belsavel.Core.ChangeEvents.ChangeEventMessage val_ChangeEventMessage = sub_val_ChangeEventMessage_;
                    if(val_ChangeEventMessage != null) obj.ChangeEventMessage = val_ChangeEventMessage;
                    continue;
                case 2:
                    // int bonusAmount = 2 OPTIONAL
                    if(obj == null) { obj = new Belsavel.Core.ChangeEvents.ReplayEventGainInitialProgressBonusChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    System.Int32 val_bonusAmount_ = source.ReadInt32();
                    obj.bonusAmount = val_bonusAmount_;
                    continue;
                case 3:
                    // int eventId = 3 OPTIONAL
                    if(obj == null) { obj = new Belsavel.Core.ChangeEvents.ReplayEventGainInitialProgressBonusChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    System.Int32 val_eventId_ = source.ReadInt32();
                    obj.eventId = val_eventId_;
                    continue;
                case 4:
                    // int startTime = 4 OPTIONAL
                    if(obj == null) { obj = new Belsavel.Core.ChangeEvents.ReplayEventGainInitialProgressBonusChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // startTime is read back with ReadInt32, which matches the writer.
                    System.Int32 val_startTime_ = source.ReadInt32();
                    obj.startTime = val_startTime_;
                    continue;
                case 5:
                    // int userLevel = 5 OPTIONAL
                    if(obj == null) { obj = new Belsavel.Core.ChangeEvents.ReplayEventGainInitialProgressBonusChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    System.Int32 val_userLevel_ = source.ReadInt32();
                    obj.userLevel = val_userLevel_;
                    continue;
                case 6:
                    // int league = 6 OPTIONAL
                    if(obj == null) { obj = new Belsavel.Core.ChangeEvents.ReplayEventGainInitialProgressBonusChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    System.Int32 val_league_ = source.ReadInt32();
                    obj.league = val_league_;
                    continue;
                default:
                    // Unknown fields are skipped, so the known fields around them still arrive.
                    if(obj == null) { obj = new Belsavel.Core.ChangeEvents.ReplayEventGainInitialProgressBonusChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    continue;
            }
            // A message with no fields returns a new instance with its default values.
            if(obj == null) { obj = new Belsavel.Core.ChangeEvents.ReplayEventGainInitialProgressBonusChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
            return obj;
        }
        
        /// <summary>
        /// Has two fields: the optional ChangeEventMessage wrapper and week, which is written even
        /// when 0. The smallest possible output is therefore the two bytes 0x10 0x00.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.ReplayEventIntroDialogSeenChangeEventMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if(!obj.GetType().Equals(typeof(Belsavel.Core.ChangeEvents.ReplayEventIntroDialogSeenChangeEventMessage)))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.ReplayEventIntroDialogSeenChangeEventMessage), obj.GetType());
            // Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage = 1 OPTIONAL
            Belsavel.Core.ChangeEvents.ChangeEventMessage val_ChangeEventMessage = obj.ChangeEventMessage;
            if(val_ChangeEventMessage != null)
            {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token_ChangeEventMessage = ProtoBuf.ProtoWriter.StartSubItem(val_ChangeEventMessage, dest);
            // Belsavel.Core.ChangeEvents.ChangeEventMessage
            Write(val_ChangeEventMessage, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token_ChangeEventMessage, dest);
            }
            // int week = 2 OPTIONAL
            System.Int32 val_week = obj.week;
                // week has no default check; header 0x10 is followed by its varint.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val_week, dest);
        }
        
        /// <summary>
        /// Reads the wrapper and week. Any other field number is skipped.
        /// </summary>
        private static Belsavel.Core.ChangeEvents.ReplayEventIntroDialogSeenChangeEventMessage Read(Belsavel.Core.ChangeEvents.ReplayEventIntroDialogSeenChangeEventMessage obj, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    // Belsavel.Core.ChangeEvents.ChangeEventMessage ChangeEventMessage = 1 OPTIONAL
                    if(obj == null) { obj = new Belsavel.Core.ChangeEvents.ReplayEventIntroDialogSeenChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    Belsavel.Core.ChangeEvents.ChangeEventMessage val_ChangeEventMessage_ = obj.ChangeEventMessage;
                    ProtoBuf.SubItemToken token_ChangeEventMessage_ = ProtoBuf.ProtoReader.StartSubItem(source);
                    // reader: Belsavel.Core.ChangeEvents.ChangeEventMessage
                    Belsavel.Core.ChangeEvents.ChangeEventMessage sub_val_ChangeEventMessage_ = Read(val_ChangeEventMessage_, source);
                    ProtoBuf.ProtoReader.EndSubItem(token_ChangeEventMessage_, source);
                    Belsavel.Core.ChangeEvents.ChangeEventMessage val_ChangeEventMessage = sub_val_ChangeEventMessage_;
                    if(val_ChangeEventMessage != null) obj.ChangeEventMessage = val_ChangeEventMessage;
                    continue;
                case 2:
                    // int week = 2 OPTIONAL
                    if(obj == null) { obj = new Belsavel.Core.ChangeEvents.ReplayEventIntroDialogSeenChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // If field 2 is missing, week keeps the value already on the instance.
                    System.Int32 val_week_ = source.ReadInt32();
                    obj.week = val_week_;
                    continue;
                default:
                    if(obj == null) { obj = new Belsavel.Core.ChangeEvents.ReplayEventIntroDialogSeenChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    continue;
            }
            // The instance is created here only when the input carried no fields at all.
            if(obj == null) { obj = new Belsavel.Core.ChangeEvents.ReplayEventIntroDialogSeenChangeEventMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
            return obj;
        }
        
        /// <summary>
        /// Mixes varint ints, length-prefixed strings and one nested message. The ints are always
        /// written, while name, fbuid and lifetimeLeague are skipped when null.
        /// </summary>
        private static void Write(Belsavel.ReplayEvent.ReplayEventLeaderboardUserMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if(!obj.GetType().Equals(typeof(Belsavel.ReplayEvent.ReplayEventLeaderboardUserMessage)))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.ReplayEvent.ReplayEventLeaderboardUserMessage), obj.GetType());
            // int userId = 1 OPTIONAL
            System.Int32 val_userId = obj.userId;
                // userId is written first, behind header 0x08, even when 0.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val_userId, dest);
            // int progress = 2 OPTIONAL
            System.Int32 val_progress = obj.progress;
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val_progress, dest);
            // string name = 3 OPTIONAL
            System.String val_name = obj.name;
            // The null check is the only guard on name.
            if(val_name != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                // WriteString writes the text as UTF-8 behind a varint length prefix, all under
                // header 0x1A.
                ProtoBuf.ProtoWriter.WriteString(val_name, dest);
            }
            // int league = 4 OPTIONAL
            System.Int32 val_league = obj.league;
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val_league, dest);
            // string fbuid = 5 OPTIONAL
            System.String val_fbuid = obj.fbuid;
            // fbuid follows the same null-only rule as name, under field 5 with header 0x2A.
            if(val_fbuid != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val_fbuid, dest);
            }
            // int level = 6 OPTIONAL
            System.Int32 val_level = obj.level;
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val_level, dest);
            // int lifetimeProgress = 7 OPTIONAL
            System.Int32 val_lifetimeProgress = obj.lifetimeProgress;
                // lifetimeProgress is field 7, with header (7 << 3) = 0x38.
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val_lifetimeProgress, dest);
            // Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage lifetimeLeague = 8 OPTIONAL
            Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage val_lifetimeLeague = obj.lifetimeLeague;
            // The nested lifetimeLeague is framed under field 8, with header (8 << 3) | 2 = 0x42,
            // only when it is non-null.
            if(val_lifetimeLeague != null)
            {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token_lifetimeLeague = ProtoBuf.ProtoWriter.StartSubItem(val_lifetimeLeague, dest);
            // Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage
            Write(val_lifetimeLeague, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token_lifetimeLeague, dest);
            }
        }
        
        /// <summary>
        /// Reads into obj or a lazily created instance. Strings and the nested message replace
        /// existing values only when the read yields a non-null value; ints replace them on every
        /// occurrence.
        /// </summary>
        private static Belsavel.ReplayEvent.ReplayEventLeaderboardUserMessage Read(Belsavel.ReplayEvent.ReplayEventLeaderboardUserMessage obj, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    // int userId = 1 OPTIONAL
                    if(obj == null) { obj = new Belsavel.ReplayEvent.ReplayEventLeaderboardUserMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    System.Int32 val_userId_ = source.ReadInt32();
                    obj.userId = val_userId_;
                    continue;
                case 2:
                    // int progress = 2 OPTIONAL
                    if(obj == null) { obj = new Belsavel.ReplayEvent.ReplayEventLeaderboardUserMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // progress and lifetimeProgress are separate fields, 2 and 7, read
                    // independently.
                    System.Int32 val_progress_ = source.ReadInt32();
                    obj.progress = val_progress_;
                    continue;
                case 3:
                    // string name = 3 OPTIONAL
                    if(obj == null) { obj = new Belsavel.ReplayEvent.ReplayEventLeaderboardUserMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // ReadString decodes the length-prefixed UTF-8 text. The null check keeps the
                    // existing name whenever the read yields null.
                    System.String val_name_ = source.ReadString();
                    if(val_name_ != null) obj.name = val_name_;
                    continue;
                case 4:
                    // int league = 4 OPTIONAL
                    if(obj == null) { obj = new Belsavel.ReplayEvent.ReplayEventLeaderboardUserMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    System.Int32 val_league_ = source.ReadInt32();
                    obj.league = val_league_;
                    continue;
                case 5:
                    // string fbuid = 5 OPTIONAL
                    if(obj == null) { obj = new Belsavel.ReplayEvent.ReplayEventLeaderboardUserMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // fbuid uses the same null-guarded assignment as name.
                    System.String val_fbuid_ = source.ReadString();
                    if(val_fbuid_ != null) obj.fbuid = val_fbuid_;
                    continue;
                case 6:
                    // int level = 6 OPTIONAL
                    if(obj == null) { obj = new Belsavel.ReplayEvent.ReplayEventLeaderboardUserMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    System.Int32 val_level_ = source.ReadInt32();
                    obj.level = val_level_;
                    continue;
                case 7:
                    // int lifetimeProgress = 7 OPTIONAL
                    if(obj == null) { obj = new Belsavel.ReplayEvent.ReplayEventLeaderboardUserMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    System.Int32 val_lifetimeProgress_ = source.ReadInt32();
                    obj.lifetimeProgress = val_lifetimeProgress_;
                    continue;
                case 8:
                    // Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage lifetimeLeague = 8 OPTIONAL
                    if(obj == null) { obj = new Belsavel.ReplayEvent.ReplayEventLeaderboardUserMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    // lifetimeLeague is read into its current value inside its own sub-item frame.
                    Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage val_lifetimeLeague_ = obj.lifetimeLeague;
                    ProtoBuf.SubItemToken token_lifetimeLeague_ = ProtoBuf.ProtoReader.StartSubItem(source);
                    // reader: Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage
                    Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage sub_val_lifetimeLeague_ = Read(val_lifetimeLeague_, source);
                    ProtoBuf.ProtoReader.EndSubItem(token_lifetimeLeague_, source);
                    Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage val_lifetimeLeague = sub_val_lifetimeLeague_;
                    // A null nested result keeps the existing lifetimeLeague.
                    if(val_lifetimeLeague != null) obj.lifetimeLeague = val_lifetimeLeague;
                    continue;
                default:
                    // Unknown fields are skipped by wire type, so the remaining known fields are
                    // still read.
                    if(obj == null) { obj = new Belsavel.ReplayEvent.ReplayEventLeaderboardUserMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    continue;
            }
            // An empty leaderboard-user message returns a new instance with its default values
            // rather than null.
            if(obj == null) { obj = new Belsavel.ReplayEvent.ReplayEventLeaderboardUserMessage(); ProtoBuf.ProtoReader.NoteObject(obj, source); }
            return obj;
        }
    }
}
#pragma warning restore 1591, 0612, 3021
