/*
 * Encodes and decodes several replay-event messages to and from the protobuf wire format with
 * protobuf-net's ProtoWriter and ProtoReader, using Write and Read overloads that the compiler
 * picks by message type. Each Write emits its fields in ascending field number. It writes scalar
 * fields every time and reference fields only when non-null, and it recurses into the matching
 * Write overload for nested messages inside a StartSubItem/EndSubItem pair. Each Read loops over
 * field headers until none remain, creates and registers its target object the first time it needs
 * one, and merges nested messages into any instance already present. The two directions must agree
 * on every field number and wire type.
 */
namespace Belsavel.Core.Protobuf {
    
    
    public sealed partial class GarnoLor : ProtoBuf.Meta.TypeModel {
        /// <summary>
        /// Writes fields 1 to 12 in order. For a nested use, as with the child messages below, the
        /// caller writes the field header and opens the sub-item before calling, so this method
        /// writes only the body.
        /// </summary>
        private static void Write(Belsavel.ReplayEvent.ReplayEventMessage message, ProtoBuf.ProtoWriter writer) {
            // The exact type comparison rejects derived classes, because only the fields declared
            // here are written. A null message fails at GetType with NullReferenceException, which
            // is why every nested write below checks for null first.
            if (message.GetType() != typeof(Belsavel.ReplayEvent.ReplayEventMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.ReplayEvent.ReplayEventMessage), message.GetType());
            }
            int eventId = message.eventId;
            // eventId is written even when it is zero, so the output always carries fields 1, 3,
            // 4, 5, 9, 10 and 11. The header for field 1 with the varint wire type is the single
            // byte (1 << 3) | 0 = 8.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            // As a varint, an eventId of 300 takes two bytes (0xAC 0x02), while any negative value
            // is sign-extended and takes ten bytes.
            ProtoBuf.ProtoWriter.WriteInt32(eventId, writer);
            string name = message.name;
            // A null name omits field 2 entirely, so a reader keeps whatever name its object
            // already had. An empty string is still written, as a zero-length field.
            if (name != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(name, writer);
            }
            // startTime and endTime are 64-bit here and go through WriteInt64, and the Read below
            // pairs fields 3 and 4 with ReadInt64 to match.
            long startTime = message.startTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(startTime, writer);
            long endTime = message.endTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(endTime, writer);
            int minLevel = message.minLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(minLevel, writer);
            Belsavel.ReplayEvent.ReplayEventRewardsMessage rewards = message.rewards;
            if (rewards != null) {
                // Nested messages use the length-delimited String wire type, so the header byte
                // for field 6 is (6 << 3) | 2 = 50. StartSubItem opens a length-prefixed block and
                // EndSubItem closes it using the returned token, so nothing else of this message
                // may be written between the two calls.
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken rewardsToken = ProtoBuf.ProtoWriter.StartSubItem(rewards, writer);
                // The compiler picks the overload for ReplayEventRewardsMessage by the declared
                // type of the local.
                Write(rewards, writer);
                ProtoBuf.ProtoWriter.EndSubItem(rewardsToken, writer);
            }
            Belsavel.ReplayEvent.ReplayEventDisplayInfoMessage displayInfo = message.displayInfo;
            if (displayInfo != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken displayInfoToken = ProtoBuf.ProtoWriter.StartSubItem(displayInfo, writer);
                Write(displayInfo, writer);
                ProtoBuf.ProtoWriter.EndSubItem(displayInfoToken, writer);
            }
            // Field 8 comes from the replayEventPayerBuckets member and is encoded by the
            // PayerBuckets Write later in this class.
            Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage payerBuckets = message.replayEventPayerBuckets;
            if (payerBuckets != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken payerBucketsToken = ProtoBuf.ProtoWriter.StartSubItem(payerBuckets, writer);
                Write(payerBuckets, writer);
                ProtoBuf.ProtoWriter.EndSubItem(payerBucketsToken, writer);
            }
            int worldMapTutorialId = message.worldMapTutorialId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(worldMapTutorialId, writer);
            int inGameTutorialId = message.inGameTutorialId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(inGameTutorialId, writer);
            int giveFreeTokensTutorialId = message.giveFreeTokensTutorialId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(giveFreeTokensTutorialId, writer);
            // Field 12 nests two levels deep: the tiers message holds optional solo and
            // leaderboard sub-messages, each in its own block inside this one.
            Belsavel.ReplayEvent.ReplayEventPerformanceTiersRewardsMessage tiersRewards = message.performanceTiersRewards;
            if (tiersRewards != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken tiersRewardsToken = ProtoBuf.ProtoWriter.StartSubItem(tiersRewards, writer);
                Write(tiersRewards, writer);
                ProtoBuf.ProtoWriter.EndSubItem(tiersRewardsToken, writer);
            }
        }
        /// <summary>
        /// Reads into message when it is non-null, or into a new instance created on demand. Fields
        /// present in the input overwrite the object in place, and absent fields keep their current
        /// values. The loop ends when ReadFieldHeader returns zero, at the end of the input or of
        /// the enclosing sub-item.
        /// </summary>
        private static Belsavel.ReplayEvent.ReplayEventMessage Read(Belsavel.ReplayEvent.ReplayEventMessage message, ProtoBuf.ProtoReader reader) {
            int field;
            // Fields may arrive in any order and may repeat. For a repeated scalar the last value
            // wins: field 1 read as 5 and then as 7 leaves eventId at 7.
            while ((field = reader.ReadFieldHeader()) > 0) {
                int number;
                if (field == 1) {
                    // Every branch repeats this lazy creation, so the object exists before its
                    // first assignment. NoteObject registers the new instance with the reader
                    // right after construction, before any field is stored.
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventMessage created = new Belsavel.ReplayEvent.ReplayEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    number = reader.ReadInt32();
                    message.eventId = number;
                }
                else if (field == 2) {
                    string name;
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventMessage created = new Belsavel.ReplayEvent.ReplayEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // When ReadString returns null, the existing name is left untouched rather
                    // than cleared.
                    name = reader.ReadString();
                    if (name != null) {
                        message.name = name;
                    }
                }
                else if (field == 3) {
                    long startTime;
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventMessage created = new Belsavel.ReplayEvent.ReplayEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // This matches the WriteInt64 used for field 3.
                    startTime = reader.ReadInt64();
                    message.startTime = startTime;
                }
                else if (field == 4) {
                    long endTime;
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventMessage created = new Belsavel.ReplayEvent.ReplayEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    endTime = reader.ReadInt64();
                    message.endTime = endTime;
                }
                else if (field == 5) {
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventMessage created = new Belsavel.ReplayEvent.ReplayEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    number = reader.ReadInt32();
                    message.minLevel = number;
                }
                else if (field == 6) {
                    ProtoBuf.SubItemToken rewardsToken;
                    Belsavel.ReplayEvent.ReplayEventRewardsMessage rewards;
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventMessage created = new Belsavel.ReplayEvent.ReplayEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // StartSubItem reads the length prefix and bounds the reader to that block, so
                    // the nested Read loop stops at the block's end. EndSubItem then returns the
                    // reader to this message's fields.
                    rewardsToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Passing the current rewards object lets the nested Read merge into it rather
                    // than replace it. With two field-6 blocks, fields set only in the first block
                    // survive the second.
                    rewards = Read(message.rewards, reader);
                    ProtoBuf.ProtoReader.EndSubItem(rewardsToken, reader);
                    // The assignment is skipped when the result is null, which keeps any existing
                    // rewards object.
                    if (rewards != null) {
                        message.rewards = rewards;
                    }
                }
                else if (field == 7) {
                    ProtoBuf.SubItemToken displayInfoToken;
                    Belsavel.ReplayEvent.ReplayEventDisplayInfoMessage displayInfo;
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventMessage created = new Belsavel.ReplayEvent.ReplayEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    displayInfoToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Merges into the existing displayInfo in the same way as rewards.
                    displayInfo = Read(message.displayInfo, reader);
                    ProtoBuf.ProtoReader.EndSubItem(displayInfoToken, reader);
                    if (displayInfo != null) {
                        message.displayInfo = displayInfo;
                    }
                }
                else if (field == 8) {
                    ProtoBuf.SubItemToken payerBucketsToken;
                    Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage payerBuckets;
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventMessage created = new Belsavel.ReplayEvent.ReplayEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    payerBucketsToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The PayerBuckets Read below returns a non-null object in every case, so this
                    // assignment always happens for field 8.
                    payerBuckets = Read(message.replayEventPayerBuckets, reader);
                    ProtoBuf.ProtoReader.EndSubItem(payerBucketsToken, reader);
                    if (payerBuckets != null) {
                        message.replayEventPayerBuckets = payerBuckets;
                    }
                }
                else if (field == 9) {
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventMessage created = new Belsavel.ReplayEvent.ReplayEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    number = reader.ReadInt32();
                    message.worldMapTutorialId = number;
                }
                else if (field == 10) {
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventMessage created = new Belsavel.ReplayEvent.ReplayEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    number = reader.ReadInt32();
                    message.inGameTutorialId = number;
                }
                else if (field == 11) {
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventMessage created = new Belsavel.ReplayEvent.ReplayEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    number = reader.ReadInt32();
                    message.giveFreeTokensTutorialId = number;
                }
                else if (field == 12) {
                    ProtoBuf.SubItemToken tiersRewardsToken;
                    Belsavel.ReplayEvent.ReplayEventPerformanceTiersRewardsMessage tiersRewards;
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventMessage created = new Belsavel.ReplayEvent.ReplayEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    tiersRewardsToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The tiers Read below also never returns null, so field 12 is always assigned
                    // when present.
                    tiersRewards = Read(message.performanceTiersRewards, reader);
                    ProtoBuf.ProtoReader.EndSubItem(tiersRewardsToken, reader);
                    if (tiersRewards != null) {
                        message.performanceTiersRewards = tiersRewards;
                    }
                }
                else {
                    // An instance is created even for a field that is skipped, so an input holding
                    // only unrecognised fields still yields a new default object.
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventMessage created = new Belsavel.ReplayEvent.ReplayEventMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Any field number not listed above is skipped according to its wire type, so
                    // extra fields do not break decoding of the known ones.
                    reader.SkipField();
                }
            }
            // This method never returns null: with a non-null argument it returns that same
            // object, otherwise a new one, even for empty input.
            if (message == null) {
                Belsavel.ReplayEvent.ReplayEventMessage created = new Belsavel.ReplayEvent.ReplayEventMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }
        /// <summary>
        /// Field 1 is an optional nested display notice, fields 2 and 3 are varints written every
        /// time, and field 4 is an optional nested reward list.
        /// </summary>
        private static void Write(Belsavel.Puzzle.DisplayNotice.ReplayEventNoticeMessage message, ProtoBuf.ProtoWriter writer) {
            if (message.GetType() != typeof(Belsavel.Puzzle.DisplayNotice.ReplayEventNoticeMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Puzzle.DisplayNotice.ReplayEventNoticeMessage), message.GetType());
            }
            // When displayNotice is null, field 1 is omitted and a reader keeps its own value.
            Belsavel.DisplayNotice.DisplayNoticeMessage displayNotice = message.displayNotice;
            if (displayNotice != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken displayNoticeToken = ProtoBuf.ProtoWriter.StartSubItem(displayNotice, writer);
                Write(displayNotice, writer);
                ProtoBuf.ProtoWriter.EndSubItem(displayNoticeToken, writer);
            }
            int rank = message.rank;
            // rank and league are written even when zero. Their header bytes are (2 << 3) | 0 = 16
            // and (3 << 3) | 0 = 24.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(rank, writer);
            int league = message.league;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(league, writer);
            Belsavel.Puzzle.PuzzleItemRewardListMessage rewards = message.rewards;
            if (rewards != null) {
                // The reward list is written as length-delimited field 4, header byte (4 << 3) | 2
                // = 34.
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken rewardsToken = ProtoBuf.ProtoWriter.StartSubItem(rewards, writer);
                Write(rewards, writer);
                ProtoBuf.ProtoWriter.EndSubItem(rewardsToken, writer);
            }
        }
        /// <summary>
        /// Uses the same create-on-demand merge pattern as the event Read. The token and
        /// displayNotice locals declared at the top of the loop are used only by the field-1
        /// branch.
        /// </summary>
        private static Belsavel.Puzzle.DisplayNotice.ReplayEventNoticeMessage Read(Belsavel.Puzzle.DisplayNotice.ReplayEventNoticeMessage message, ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                ProtoBuf.SubItemToken displayNoticeToken;
                Belsavel.DisplayNotice.DisplayNoticeMessage displayNotice;
                if (field == 1) {
                    if (message == null) {
                        Belsavel.Puzzle.DisplayNotice.ReplayEventNoticeMessage created = new Belsavel.Puzzle.DisplayNotice.ReplayEventNoticeMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    displayNoticeToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The current displayNotice is passed in so that its existing fields are
                    // merged rather than lost.
                    displayNotice = Read(message.displayNotice, reader);
                    ProtoBuf.ProtoReader.EndSubItem(displayNoticeToken, reader);
                    if (displayNotice != null) {
                        message.displayNotice = displayNotice;
                    }
                }
                else if (field == 2) {
                    int rank;
                    if (message == null) {
                        Belsavel.Puzzle.DisplayNotice.ReplayEventNoticeMessage created = new Belsavel.Puzzle.DisplayNotice.ReplayEventNoticeMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    rank = reader.ReadInt32();
                    message.rank = rank;
                }
                else if (field == 3) {
                    int league;
                    if (message == null) {
                        Belsavel.Puzzle.DisplayNotice.ReplayEventNoticeMessage created = new Belsavel.Puzzle.DisplayNotice.ReplayEventNoticeMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    league = reader.ReadInt32();
                    message.league = league;
                }
                else if (field == 4) {
                    ProtoBuf.SubItemToken rewardsToken;
                    Belsavel.Puzzle.PuzzleItemRewardListMessage rewards;
                    if (message == null) {
                        Belsavel.Puzzle.DisplayNotice.ReplayEventNoticeMessage created = new Belsavel.Puzzle.DisplayNotice.ReplayEventNoticeMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    rewardsToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // This reads the block written for field 4 by the Write above, using the
                    // PuzzleItemRewardListMessage overload.
                    rewards = Read(message.rewards, reader);
                    ProtoBuf.ProtoReader.EndSubItem(rewardsToken, reader);
                    if (rewards != null) {
                        message.rewards = rewards;
                    }
                }
                else {
                    if (message == null) {
                        Belsavel.Puzzle.DisplayNotice.ReplayEventNoticeMessage created = new Belsavel.Puzzle.DisplayNotice.ReplayEventNoticeMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Unlisted fields are skipped here too, and the object is still created.
                    reader.SkipField();
                }
            }
            // An empty block still returns a new notice object rather than null.
            if (message == null) {
                Belsavel.Puzzle.DisplayNotice.ReplayEventNoticeMessage created = new Belsavel.Puzzle.DisplayNotice.ReplayEventNoticeMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }
        /// <summary>
        /// All six fields are scalars written unconditionally, so the body is never empty. With
        /// every value at zero it is 19 bytes: fields 1, 2, 4, 5 and 6 take two bytes each, and
        /// field 3 takes one header byte plus eight data bytes.
        /// </summary>
        private static void Write(Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage message, ProtoBuf.ProtoWriter writer) {
            if (message.GetType() != typeof(Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage), message.GetType());
            }
            int average = message.average;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(average, writer);
            int spread = message.spread;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(spread, writer);
            double probability = message.probability;
            // Fixed64 stores the double's eight IEEE 754 bytes little-endian, with header byte (3
            // << 3) | 1 = 25. The Read below decodes it with ReadDouble.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed64, writer);
            ProtoBuf.ProtoWriter.WriteDouble(probability, writer);
            int w2eCap = message.w2eCap;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(w2eCap, writer);
            int winMultiplier = message.winMultiplier;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(winMultiplier, writer);
            int loseMultiplier = message.loseMultiplier;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(loseMultiplier, writer);
        }
        /// <summary>
        /// The int fields share the single number local, which is reassigned in each branch before
        /// use.
        /// </summary>
        private static Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage Read(Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage message, ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                int number;
                if (field == 1) {
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage created = new Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    number = reader.ReadInt32();
                    message.average = number;
                }
                else if (field == 2) {
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage created = new Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    number = reader.ReadInt32();
                    message.spread = number;
                }
                else if (field == 3) {
                    double probability;
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage created = new Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // ReadDouble pairs with the Fixed64 value written for field 3.
                    probability = reader.ReadDouble();
                    message.probability = probability;
                }
                else if (field == 4) {
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage created = new Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    number = reader.ReadInt32();
                    message.w2eCap = number;
                }
                else if (field == 5) {
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage created = new Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    number = reader.ReadInt32();
                    message.winMultiplier = number;
                }
                else if (field == 6) {
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage created = new Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    number = reader.ReadInt32();
                    message.loseMultiplier = number;
                }
                else {
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage created = new Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Unlisted fields are skipped, so the six known fields still decode.
                    reader.SkipField();
                }
            }
            // When the block has no fields, a default instance is returned, so the caller's null
            // check never discards a value here.
            if (message == null) {
                Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage created = new Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }
        /// <summary>
        /// Both fields are optional nested messages. When both are null nothing is written, and the
        /// enclosing block for field 12 has length zero.
        /// </summary>
        private static void Write(Belsavel.ReplayEvent.ReplayEventPerformanceTiersRewardsMessage message, ProtoBuf.ProtoWriter writer) {
            if (message.GetType() != typeof(Belsavel.ReplayEvent.ReplayEventPerformanceTiersRewardsMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.ReplayEvent.ReplayEventPerformanceTiersRewardsMessage), message.GetType());
            }
            // The member is soloRewardsMessage and it goes out as field 1.
            Belsavel.ReplayEvent.ReplayEventSoloRewardsMessage soloRewards = message.soloRewardsMessage;
            if (soloRewards != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken soloRewardsToken = ProtoBuf.ProtoWriter.StartSubItem(soloRewards, writer);
                Write(soloRewards, writer);
                ProtoBuf.ProtoWriter.EndSubItem(soloRewardsToken, writer);
            }
            Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage leaderboardRewards = message.leaderboardRewardsMessage;
            if (leaderboardRewards != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken leaderboardRewardsToken = ProtoBuf.ProtoWriter.StartSubItem(leaderboardRewards, writer);
                Write(leaderboardRewards, writer);
                ProtoBuf.ProtoWriter.EndSubItem(leaderboardRewardsToken, writer);
            }
        }
        /// <summary>
        /// For a zero-length block the loop runs no times and a new empty instance is returned,
        /// which matches the case where Write had both fields null.
        /// </summary>
        private static Belsavel.ReplayEvent.ReplayEventPerformanceTiersRewardsMessage Read(Belsavel.ReplayEvent.ReplayEventPerformanceTiersRewardsMessage message, ProtoBuf.ProtoReader reader) {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0) {
                if (field == 1) {
                    ProtoBuf.SubItemToken soloRewardsToken;
                    Belsavel.ReplayEvent.ReplayEventSoloRewardsMessage soloRewards;
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventPerformanceTiersRewardsMessage created = new Belsavel.ReplayEvent.ReplayEventPerformanceTiersRewardsMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    soloRewardsToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The existing solo rewards object is passed in so that repeated field-1
                    // blocks merge into one object.
                    soloRewards = Read(message.soloRewardsMessage, reader);
                    ProtoBuf.ProtoReader.EndSubItem(soloRewardsToken, reader);
                    if (soloRewards != null) {
                        message.soloRewardsMessage = soloRewards;
                    }
                }
                else if (field == 2) {
                    ProtoBuf.SubItemToken leaderboardRewardsToken;
                    Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage leaderboardRewards;
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventPerformanceTiersRewardsMessage created = new Belsavel.ReplayEvent.ReplayEventPerformanceTiersRewardsMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    leaderboardRewardsToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Same merge for the leaderboard rewards in field 2.
                    leaderboardRewards = Read(message.leaderboardRewardsMessage, reader);
                    ProtoBuf.ProtoReader.EndSubItem(leaderboardRewardsToken, reader);
                    if (leaderboardRewards != null) {
                        message.leaderboardRewardsMessage = leaderboardRewards;
                    }
                }
                else {
                    if (message == null) {
                        Belsavel.ReplayEvent.ReplayEventPerformanceTiersRewardsMessage created = new Belsavel.ReplayEvent.ReplayEventPerformanceTiersRewardsMessage();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        message = created;
                    }
                    // Unlisted fields are skipped while an instance is still created.
                    reader.SkipField();
                }
            }
            if (message == null) {
                Belsavel.ReplayEvent.ReplayEventPerformanceTiersRewardsMessage created = new Belsavel.ReplayEvent.ReplayEventPerformanceTiersRewardsMessage();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                message = created;
            }
            return message;
        }
        /// <summary>
        /// Writes an embedded ChangeEventMessage as field 1, then scalar fields 2 to 5 and 7 to 9
        /// every time, with the repeated strings of field 6 between them in field-number order.
        /// </summary>
        private static void Write(Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage message, ProtoBuf.ProtoWriter writer) {
            if (message.GetType() != typeof(Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage)) {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage), message.GetType());
            }
            // When ChangeEventMessage is null, field 1 is omitted entirely.
            Belsavel.Core.ChangeEvents.ChangeEventMessage changeEvent = message.ChangeEventMessage;
            if (changeEvent != null) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken changeEventToken = ProtoBuf.ProtoWriter.StartSubItem(changeEvent, writer);
                Write(changeEvent, writer);
                ProtoBuf.ProtoWriter.EndSubItem(changeEventToken, writer);
            }
            int level = message.level;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(level, writer);
            int eventId = message.eventId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(eventId, writer);
            // Here startTime is an int and goes through WriteInt32, unlike the long startTime of
            // ReplayEventMessage, so values outside the int range cannot be carried in this
            // message.
            int startTime = message.startTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(startTime, writer);
            // progressGained is written even when zero. Its header byte is (5 << 3) | 0 = 40.
            int progressGained = message.progressGained;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(progressGained, writer);
            // A null list and an empty list both write nothing, so a reader cannot tell them
            // apart.
            System.Collections.Generic.List<string> rewardThresholds = message.rewardThresholds;
            if (rewardThresholds != null) {
                // Field 6 is written unpacked and in list order, with its own header before each
                // string. A list of "a" and "b" becomes the bytes 50, 1, 'a', 50, 1, 'b'.
                foreach (string threshold in rewardThresholds) {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                    ProtoBuf.ProtoWriter.WriteString(threshold, writer);
                }
            }
            // Numbering resumes at 7 after the repeated field, which keeps the output in ascending
            // field order.
            int enterLevelTime = message.enterLevelTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(enterLevelTime, writer);
            int userLevel = message.userLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(userLevel, writer);
            // league is written last, as field 9 with header byte (9 << 3) | 0 = 72, and is always
            // present.
            int league = message.league;
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(league, writer);
        }
    }
}
