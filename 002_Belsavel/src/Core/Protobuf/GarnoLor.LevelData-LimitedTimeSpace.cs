/*
 * Converts level, leaderboard and limited-time event messages to and from the protobuf wire format
 * through protobuf-net's ProtoWriter and ProtoReader, with one Write and one Read overload per
 * message type, picked by argument type. Each Write first refuses any subclass instance, then
 * emits fields in ascending number and wraps each nested message in a length-prefixed sub-item
 * written by the matching overload. Each Read loops over field headers until the message or
 * sub-item ends, creates its target on the first field, merges nested messages and lists into what
 * the target already holds, and skips unknown fields. Overloads call one another, so every
 * sub-item token must be closed by the same method that opened it.
 */
namespace Belsavel.Core.Protobuf
{
    using ProtoBuf.Meta;
    using System;
    using System.Collections.Generic;

    public sealed partial class GarnoLor : TypeModel
    {
        /// <summary>
        /// Reads what the Write for LevelDataMessage in GarnoLor.ItemLoot-LevelData produces, field by field.
        /// childIds and parentIds are accepted packed or unpacked and appended to the lists obj
        /// already holds; a list is assigned only when the field was null.
        /// </summary>
        private static Belsavel.Levels.LevelDataMessage Read(Belsavel.Levels.LevelDataMessage obj, ProtoBuf.ProtoReader source)
        {
            // ReadFieldHeader returns the next field number, or zero once the current message or
            // enclosing sub-item has no more fields; that zero ends the loop, so a nested read
            // stops at the end of its own sub-item and does not read into the outer message.
            int header = 0;
            while ((header = source.ReadFieldHeader()) > 0)
            {
                // message only holds a freshly built instance before it becomes obj. Every case
                // builds obj on demand, so a caller passing null gets a new instance and a caller
                // passing an object has the stream's fields merged into it.
                Belsavel.Levels.LevelDataMessage message;
                switch (header)
                {
                    case 1:
                    {
                        // Creating the instance inside each case, rather than once before the
                        // loop, keeps the caller's object whenever one was passed; NoteObject
                        // registers the new instance with the reader before any field is stored in
                        // it.
                        if (obj == null)
                        {
                            message = new Belsavel.Levels.LevelDataMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // Scalar fields take the last value read, so a stream carrying field 1
                        // twice, say 5 and then 8, leaves levelId at 8.
                        obj.levelId = source.ReadInt32();
                        continue;
                    }
                    case 2:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Levels.LevelDataMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // original records whether obj had a list before this field, so the list
                        // is assigned back only when it was built here; an existing list is filled
                        // in place and its earlier entries stay in front.
                        List<int> list = obj.childIds;
                        List<int> original = list;
                        if (list == null)
                        {
                            list = new List<int>();
                        }
                        // WireType.String on a repeated int field marks the packed form, one
                        // length-prefixed block of varints. Any other wire type is the unpacked
                        // form, with one header per value.
                        if (source.WireType == ProtoBuf.WireType.String)
                        {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // HasSubValue stays true while bytes remain in the packed block, so an
                            // empty block adds nothing, yet a null childIds still ends up as an
                            // empty list.
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                            {
                                list.Add(source.ReadInt32());
                            }
                            // EndSubItem must get the token from StartSubItem so the reader
                            // returns to the outer message's bounds before the next header is
                            // read.
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            // Unpacked run: the first value is read under the header already
                            // consumed, then TryReadFieldHeader consumes the next header only when
                            // it carries the same number. A run 2:7, 2:9, 2:4 is gathered in one
                            // pass into [7, 9, 4]; a different header is left for the outer loop.
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                list.Add(source.ReadInt32());
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                        }
                        // Values added to an existing list are already visible through obj, since
                        // the same list object was filled; only a list built here has to be
                        // stored.
                        if (original == null)
                        {
                            obj.childIds = list;
                        }
                        continue;
                    }
                    case 3:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Levels.LevelDataMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // parentIds follows the same packed-or-unpacked path as childIds. Runs
                        // split by other fields append across passes: 3:1, 4:5, 3:2 gives
                        // parentIds [1, 2] and energyCost 5.
                        List<int> list = obj.parentIds;
                        List<int> original = list;
                        if (list == null)
                        {
                            list = new List<int>();
                        }
                        if (source.WireType == ProtoBuf.WireType.String)
                        {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                            {
                                list.Add(source.ReadInt32());
                            }
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                        }
                        else
                        {
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                list.Add(source.ReadInt32());
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                        }
                        // Assigning only when the field was null keeps any list object the caller
                        // handed in, together with its entries.
                        if (original == null)
                        {
                            obj.parentIds = list;
                        }
                        continue;
                    }
                    case 4:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Levels.LevelDataMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // energyCost, like the other scalars here, is overwritten on every
                        // occurrence, so field order in the stream does not matter for scalars.
                        obj.energyCost = source.ReadInt32();
                        continue;
                    }
                    case 5:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Levels.LevelDataMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        obj.regionId = source.ReadInt32();
                        continue;
                    }
                    case 6:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Levels.LevelDataMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        obj.pageId = source.ReadInt32();
                        continue;
                    }
                    case 7:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Levels.LevelDataMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // sidePathLevel comes from a varint field; ReadBoolean turns it into the
                        // bool stored on obj.
                        obj.sidePathLevel = source.ReadBoolean();
                        continue;
                    }
                    case 8:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Levels.LevelDataMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // Only a non-null result replaces displayString; a null read leaves the
                        // value obj already had.
                        string str = source.ReadString();
                        if (str != null)
                        {
                            obj.displayString = str;
                        }
                        continue;
                    }
                }
                // Reached only for field numbers without a case. obj is still built so that a
                // message made only of unknown fields returns an instance, then SkipField discards
                // the value according to its wire type, keeping the reader aligned on the next
                // header.
                if (obj == null)
                {
                    message = new Belsavel.Levels.LevelDataMessage();
                    ProtoBuf.ProtoReader.NoteObject(message, source);
                    obj = message;
                }
                source.SkipField();
            }
            // A message with no fields never enters the loop, so obj is built here; together with
            // the lazy creation above, this means the method never returns null.
            if (obj == null)
            {
                Belsavel.Levels.LevelDataMessage result = new Belsavel.Levels.LevelDataMessage();
                ProtoBuf.ProtoReader.NoteObject(result, source);
                obj = result;
            }
            return obj;
        }

        /// <summary>
        /// Writes LevelProgressMessage: 1 score, 2 stars, both always written.
        /// </summary>
        private static void Write(Belsavel.Levels.LevelProgressMessage obj, ProtoBuf.ProtoWriter dest)
        {
            // The writer emits only the fields of this exact type, so a subclass instance is
            // refused through ThrowUnexpectedSubtype before anything is written.
            if (obj.GetType() != typeof(Belsavel.Levels.LevelProgressMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Levels.LevelProgressMessage), obj.GetType());
            }
            int score = obj.score;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            // WriteInt32 uses a plain varint, so a negative score is sign-extended and takes ten
            // bytes on the wire, while small non-negative values take one.
            ProtoBuf.ProtoWriter.WriteInt32(score, dest);
            int stars = obj.stars;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(stars, dest);
        }

        /// <summary>
        /// Scalar fields take the last value read. A message with no fields still returns a new
        /// instance, never null.
        /// </summary>
        private static Belsavel.Levels.LevelProgressMessage Read(Belsavel.Levels.LevelProgressMessage obj, ProtoBuf.ProtoReader source)
        {
            // Same loop shape as the other readers: field 1 fills score, field 2 fills stars, and
            // a later occurrence of either overwrites the earlier one.
            int header = 0;
            while ((header = source.ReadFieldHeader()) > 0)
            {
                Belsavel.Levels.LevelProgressMessage message;
                switch (header)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Levels.LevelProgressMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        obj.score = source.ReadInt32();
                        continue;
                    }
                    case 2:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Levels.LevelProgressMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        obj.stars = source.ReadInt32();
                        continue;
                    }
                }
                // Any other field number builds obj if needed and is skipped, so newer fields from
                // another writer do not break this reader.
                if (obj == null)
                {
                    message = new Belsavel.Levels.LevelProgressMessage();
                    ProtoBuf.ProtoReader.NoteObject(message, source);
                    obj = message;
                }
                source.SkipField();
            }
            // An empty sub-item reaches this point with obj still null when the caller passed
            // null, and gets a fresh instance with score and stars at their defaults.
            if (obj == null)
            {
                Belsavel.Levels.LevelProgressMessage result = new Belsavel.Levels.LevelProgressMessage();
                ProtoBuf.ProtoReader.NoteObject(result, source);
                obj = result;
            }
            return obj;
        }

        /// <summary>
        /// Writes LevelScheduleMessage: the schedule map goes out as field 1 only when it is not
        /// null.
        /// </summary>
        private static void Write(Belsavel.Core.LevelScheduleMessage obj, ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type guard as the other writers; the schedule map is written only for
            // LevelScheduleMessage itself.
            if (obj.GetType() != typeof(Belsavel.Core.LevelScheduleMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Core.LevelScheduleMessage), obj.GetType());
            }
            IntToIntDictionaryMessage schedule = obj.schedule;
            if (schedule != null)
            {
                // The map is a nested message: StartSubItem opens a length-prefixed sub-item, the
                // IntToIntDictionaryMessage overload writes its contents, and EndSubItem completes
                // the prefix once the length is known. A null map writes no field 1 at all.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(schedule, dest);
                Write(schedule, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// The nested schedule map is merged into the one obj already holds.
        /// </summary>
        private static Belsavel.Core.LevelScheduleMessage Read(Belsavel.Core.LevelScheduleMessage obj, ProtoBuf.ProtoReader source)
        {
            int header = 0;
            while ((header = source.ReadFieldHeader()) > 0)
            {
                Belsavel.Core.LevelScheduleMessage message;
                switch (header)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Core.LevelScheduleMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // The existing map is handed to the nested reader so its entries are
                        // merged with the new ones; when obj had no map, that reader receives null
                        // and its result becomes the map.
                        IntToIntDictionaryMessage existing = obj.schedule;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        IntToIntDictionaryMessage nested = Read(existing, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        // The null check keeps the current map whenever the nested read yields
                        // nothing.
                        if (nested != null)
                        {
                            obj.schedule = nested;
                        }
                        continue;
                    }
                }
                if (obj == null)
                {
                    message = new Belsavel.Core.LevelScheduleMessage();
                    ProtoBuf.ProtoReader.NoteObject(message, source);
                    obj = message;
                }
                // Unknown fields are skipped by wire type, so they do not disturb field 1 on
                // either side of them.
                source.SkipField();
            }
            if (obj == null)
            {
                Belsavel.Core.LevelScheduleMessage result = new Belsavel.Core.LevelScheduleMessage();
                ProtoBuf.ProtoReader.NoteObject(result, source);
                obj = result;
            }
            return obj;
        }

        /// <summary>
        /// Writes LevelsLeaderboardFriendMessage: furthestLevel always goes out, even when zero.
        /// </summary>
        private static void Write(Belsavel.Levels.LevelsLeaderboardFriendMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(Belsavel.Levels.LevelsLeaderboardFriendMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Levels.LevelsLeaderboardFriendMessage), obj.GetType());
            }
            // furthestLevel is written as field 1 every time; zero costs one byte, and a negative
            // value ten, because int32 varints are sign-extended.
            int furthestLevel = obj.furthestLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(furthestLevel, dest);
        }

        /// <summary>
        /// Reads LevelsLeaderboardFriendMessage; a repeated field 1 keeps the last value.
        /// </summary>
        private static Belsavel.Levels.LevelsLeaderboardFriendMessage Read(Belsavel.Levels.LevelsLeaderboardFriendMessage obj, ProtoBuf.ProtoReader source)
        {
            int header = 0;
            while ((header = source.ReadFieldHeader()) > 0)
            {
                // Reading this message needs no sub-items; each field 1 overwrites furthestLevel
                // and all other fields are skipped.
                Belsavel.Levels.LevelsLeaderboardFriendMessage message;
                switch (header)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Levels.LevelsLeaderboardFriendMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        obj.furthestLevel = source.ReadInt32();
                        continue;
                    }
                }
                if (obj == null)
                {
                    message = new Belsavel.Levels.LevelsLeaderboardFriendMessage();
                    ProtoBuf.ProtoReader.NoteObject(message, source);
                    obj = message;
                }
                // Skipping leaves furthestLevel untouched, so an unknown field between two field 1
                // values does not reset it.
                source.SkipField();
            }
            if (obj == null)
            {
                Belsavel.Levels.LevelsLeaderboardFriendMessage result = new Belsavel.Levels.LevelsLeaderboardFriendMessage();
                ProtoBuf.ProtoReader.NoteObject(result, source);
                obj = result;
            }
            return obj;
        }

        /// <summary>
        /// Writes LevelsLeaderboardLevelMessage: the scores map by friend id goes out as field 1
        /// when it is not null.
        /// </summary>
        private static void Write(Belsavel.Levels.LevelsLeaderboardLevelMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(Belsavel.Levels.LevelsLeaderboardLevelMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Levels.LevelsLeaderboardLevelMessage), obj.GetType());
            }
            // The scores map goes out through the StringToIntDictionaryMessage overload inside one
            // sub-item; a null map leaves field 1 out entirely.
            StringToIntDictionaryMessage scores = obj.scores;
            if (scores != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(scores, dest);
                Write(scores, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// The nested scores map is merged into the existing one, so entries already read are kept.
        /// </summary>
        private static Belsavel.Levels.LevelsLeaderboardLevelMessage Read(Belsavel.Levels.LevelsLeaderboardLevelMessage obj, ProtoBuf.ProtoReader source)
        {
            int header = 0;
            while ((header = source.ReadFieldHeader()) > 0)
            {
                Belsavel.Levels.LevelsLeaderboardLevelMessage message;
                switch (header)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Levels.LevelsLeaderboardLevelMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // Merging means two field 1 sub-items in one stream both land in the same
                        // map, because the second read starts from the map the first one produced.
                        StringToIntDictionaryMessage existing = obj.scores;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        StringToIntDictionaryMessage nested = Read(existing, source);
                        // The token must close the sub-item before the loop reads the next header,
                        // or the reader would still be bounded by the inner length.
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (nested != null)
                        {
                            obj.scores = nested;
                        }
                        continue;
                    }
                }
                if (obj == null)
                {
                    message = new Belsavel.Levels.LevelsLeaderboardLevelMessage();
                    ProtoBuf.ProtoReader.NoteObject(message, source);
                    obj = message;
                }
                source.SkipField();
            }
            if (obj == null)
            {
                Belsavel.Levels.LevelsLeaderboardLevelMessage result = new Belsavel.Levels.LevelsLeaderboardLevelMessage();
                ProtoBuf.ProtoReader.NoteObject(result, source);
                obj = result;
            }
            return obj;
        }

        /// <summary>
        /// Writes LevelsLeaderboardMessage: 1 the friends map, 2 the per-level map. Each is left
        /// out when null, and a reader then keeps what it already had.
        /// </summary>
        private static void Write(Belsavel.Levels.LevelsLeaderboardMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(Belsavel.Levels.LevelsLeaderboardMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.Levels.LevelsLeaderboardMessage), obj.GetType());
            }
            // friends is written before progress so fields come out in ascending number; each is a
            // separate sub-item written by its own map overload.
            Belsavel.Levels.LevelsLeaderboardFriendMapMessage friends = obj.friends;
            if (friends != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(friends, dest);
                Write(friends, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
            // progress is checked for null on its own, so a message can carry either map, both or
            // neither.
            Belsavel.Levels.LevelsLeaderboardLevelMapMessage progress = obj.progress;
            if (progress != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(progress, dest);
                Write(progress, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        /// <summary>
        /// Reads LevelsLeaderboardMessage. Both maps are merged into the ones obj already holds.
        /// </summary>
        private static Belsavel.Levels.LevelsLeaderboardMessage Read(Belsavel.Levels.LevelsLeaderboardMessage obj, ProtoBuf.ProtoReader source)
        {
            int header = 0;
            while ((header = source.ReadFieldHeader()) > 0)
            {
                Belsavel.Levels.LevelsLeaderboardMessage message;
                switch (header)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Levels.LevelsLeaderboardMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // Each map is read through its own overload with the map obj already
                        // holds, so repeated field 1 or field 2 sub-items merge rather than
                        // replace.
                        Belsavel.Levels.LevelsLeaderboardFriendMapMessage existing = obj.friends;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        Belsavel.Levels.LevelsLeaderboardFriendMapMessage nested = Read(existing, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (nested != null)
                        {
                            obj.friends = nested;
                        }
                        continue;
                    }
                    case 2:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.Levels.LevelsLeaderboardMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // Field 2 is handled exactly like field 1 but stores into progress; the
                        // two maps never share state.
                        Belsavel.Levels.LevelsLeaderboardLevelMapMessage existing = obj.progress;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        Belsavel.Levels.LevelsLeaderboardLevelMapMessage nested = Read(existing, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (nested != null)
                        {
                            obj.progress = nested;
                        }
                        continue;
                    }
                }
                if (obj == null)
                {
                    message = new Belsavel.Levels.LevelsLeaderboardMessage();
                    ProtoBuf.ProtoReader.NoteObject(message, source);
                    obj = message;
                }
                // Unknown fields between or around the two maps are skipped without touching
                // either of them.
                source.SkipField();
            }
            if (obj == null)
            {
                Belsavel.Levels.LevelsLeaderboardMessage result = new Belsavel.Levels.LevelsLeaderboardMessage();
                ProtoBuf.ProtoReader.NoteObject(result, source);
                obj = result;
            }
            return obj;
        }

        /// <summary>
        /// Writes LimitedTimeEventMessage as fields 1 to 6. The five ints are always written; each
        /// task is its own length-prefixed field 6, in array order.
        /// </summary>
        private static void Write(Belsavel.LimitedTimeEvents.LimitedTimeEventMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(Belsavel.LimitedTimeEvents.LimitedTimeEventMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.LimitedTimeEvents.LimitedTimeEventMessage), obj.GetType());
            }
            // The five ints are written in field order 1 to 5, each under its own varint header,
            // before any task.
            int eventId = obj.eventId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(eventId, dest);
            int startTime = obj.startTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(startTime, dest);
            int endTime = obj.endTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(endTime, dest);
            int eventType = obj.eventType;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(eventType, dest);
            int minLevel = obj.minLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(minLevel, dest);
            Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage[] tasks = obj.tasks;
            // A null array writes no field 6, and null elements are passed over, so an array [a,
            // null, b] is read back as two tasks, a and b.
            if (tasks != null)
            {
                foreach (Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage current in tasks)
                {
                    if (current == null)
                    {
                        continue;
                    }
                    // Each task gets its own header and sub-item rather than one packed block,
                    // because packing applies only to scalar values, not nested messages.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, dest);
                    // The task overload writes taskIndex inside the sub-item; EndSubItem then
                    // completes the length prefix before the next task starts.
                    Write(current, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Reads LimitedTimeEventMessage. Tasks are appended after any tasks obj already holds, so
        /// separate runs of field 6 add up.
        /// </summary>
        private static Belsavel.LimitedTimeEvents.LimitedTimeEventMessage Read(Belsavel.LimitedTimeEvents.LimitedTimeEventMessage obj, ProtoBuf.ProtoReader source)
        {
            int header = 0;
            while ((header = source.ReadFieldHeader()) > 0)
            {
                Belsavel.LimitedTimeEvents.LimitedTimeEventMessage message;
                switch (header)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.LimitedTimeEvents.LimitedTimeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // Fields 1 to 5 are plain scalars: the last value read wins and fields may
                        // arrive in any order.
                        obj.eventId = source.ReadInt32();
                        continue;
                    }
                    case 2:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.LimitedTimeEvents.LimitedTimeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        obj.startTime = source.ReadInt32();
                        continue;
                    }
                    case 3:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.LimitedTimeEvents.LimitedTimeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        obj.endTime = source.ReadInt32();
                        continue;
                    }
                    case 4:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.LimitedTimeEvents.LimitedTimeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        obj.eventType = source.ReadInt32();
                        continue;
                    }
                    case 5:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.LimitedTimeEvents.LimitedTimeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        obj.minLevel = source.ReadInt32();
                        continue;
                    }
                    case 6:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.LimitedTimeEvents.LimitedTimeEventMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // values is the array obj held before this run; the new tasks are first
                        // gathered in a list because the final array length is only known after
                        // the run ends.
                        Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage[] values = obj.tasks;
                        List<Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage> list = new List<Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage>();
                        // The run continues while the next header is also field 6, so consecutive
                        // tasks are read in one pass; tasks split by other fields are handled in
                        // later passes.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing null makes the task reader build a fresh instance for each
                            // element instead of merging several tasks into one object.
                            list.Add(Read((Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage)null, source));
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        // A null array counts as length zero. With two tasks already held and
                        // three read in this run, the new array has length 5: the old tasks at 0
                        // and 1, the new ones at 2 to 4.
                        int existingLength = values == null ? 0 : values.Length;
                        Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage[] destinationArray = new Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage[existingLength + list.Count];
                        if (existingLength != 0)
                        {
                            values.CopyTo(destinationArray, 0);
                        }
                        list.CopyTo(destinationArray, existingLength);
                        // A new array is stored on every run, so code still holding the previous
                        // array does not see the tasks added here.
                        obj.tasks = destinationArray;
                        continue;
                    }
                }
                if (obj == null)
                {
                    message = new Belsavel.LimitedTimeEvents.LimitedTimeEventMessage();
                    ProtoBuf.ProtoReader.NoteObject(message, source);
                    obj = message;
                }
                // Skipping unknown fields keeps the reader aligned, so field 6 runs on either side
                // of an unknown field still append in stream order.
                source.SkipField();
            }
            if (obj == null)
            {
                Belsavel.LimitedTimeEvents.LimitedTimeEventMessage result = new Belsavel.LimitedTimeEvents.LimitedTimeEventMessage();
                ProtoBuf.ProtoReader.NoteObject(result, source);
                obj = result;
            }
            return obj;
        }

        /// <summary>
        /// Writes LimitedTimeEventProgressMessage: 1 eventId, 2 eventDialogSeenFlag, 3
        /// currentTaskId, 4 lastEventDialogSeenTime, all always written. The seen flag is a bit set
        /// and goes out as one plain varint.
        /// </summary>
        private static void Write(Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage), obj.GetType());
            }
            // All four ints are written as varints under headers 1 to 4, in that order, even when
            // zero.
            int eventId = obj.eventId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(eventId, dest);
            int eventDialogSeenFlag = obj.eventDialogSeenFlag;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            // eventDialogSeenFlag goes out through the same WriteInt32 as the other fields; a
            // value with the top bit set is negative as an int and so takes ten bytes.
            ProtoBuf.ProtoWriter.WriteInt32(eventDialogSeenFlag, dest);
            int currentTaskId = obj.currentTaskId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(currentTaskId, dest);
            int lastEventDialogSeenTime = obj.lastEventDialogSeenTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(lastEventDialogSeenTime, dest);
        }

        /// <summary>
        /// Fields may arrive in any order; the last value read wins.
        /// </summary>
        private static Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage Read(Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage obj, ProtoBuf.ProtoReader source)
        {
            // Fields 1 to 4 map straight onto the four ints; nothing here is nested, so no
            // sub-item tokens are needed.
            int header = 0;
            while ((header = source.ReadFieldHeader()) > 0)
            {
                Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage message;
                switch (header)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        obj.eventId = source.ReadInt32();
                        continue;
                    }
                    case 2:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // eventDialogSeenFlag is read back as the same int that was written, with
                        // all bits kept.
                        obj.eventDialogSeenFlag = source.ReadInt32();
                        continue;
                    }
                    case 3:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        obj.currentTaskId = source.ReadInt32();
                        continue;
                    }
                    case 4:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        obj.lastEventDialogSeenTime = source.ReadInt32();
                        continue;
                    }
                }
                if (obj == null)
                {
                    message = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage();
                    ProtoBuf.ProtoReader.NoteObject(message, source);
                    obj = message;
                }
                // Unknown fields are skipped, so a stream with extra fields still fills the four
                // known ones.
                source.SkipField();
            }
            if (obj == null)
            {
                Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage result = new Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage();
                ProtoBuf.ProtoReader.NoteObject(result, source);
                obj = result;
            }
            return obj;
        }

        /// <summary>
        /// Writes LimitedTimeEventTaskMessage: taskIndex always goes out, even when zero.
        /// </summary>
        private static void Write(Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage), obj.GetType());
            }
            // taskIndex is the only field and is written every time, so each task sub-item always
            // has at least one field in it.
            int taskIndex = obj.taskIndex;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(taskIndex, dest);
        }

        /// <summary>
        /// Reads LimitedTimeEventTaskMessage; a repeated field 1 keeps the last value.
        /// </summary>
        private static Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage Read(Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage obj, ProtoBuf.ProtoReader source)
        {
            int header = 0;
            while ((header = source.ReadFieldHeader()) > 0)
            {
                Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage message;
                switch (header)
                {
                    case 1:
                    {
                        if (obj == null)
                        {
                            message = new Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage();
                            ProtoBuf.ProtoReader.NoteObject(message, source);
                            obj = message;
                        }
                        // Called with null from the event reader, this builds a new task for every
                        // sub-item; a later field 1 in the same sub-item overwrites taskIndex.
                        obj.taskIndex = source.ReadInt32();
                        continue;
                    }
                }
                if (obj == null)
                {
                    message = new Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage();
                    ProtoBuf.ProtoReader.NoteObject(message, source);
                    obj = message;
                }
                source.SkipField();
            }
            // An empty task sub-item still yields an instance here, so the event reader never adds
            // null to its task list.
            if (obj == null)
            {
                Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage result = new Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage();
                ProtoBuf.ProtoReader.NoteObject(result, source);
                obj = result;
            }
            return obj;
        }

        /// <summary>
        /// Writes LimitedTimeSpaceMessage in the field order its reader expects: 1 id, 2 startTime,
        /// 3 endTime, 4 minLevel, 5 backgroundPrefabName, 6 backgroundServerPosition. The times are
        /// 64-bit varints; the string and the position go out only when they are not null.
        /// </summary>
        private static void Write(Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if (obj.GetType() != typeof(Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage), obj.GetType());
            }
            // id and minLevel are 32-bit varints, while startTime and endTime below are longs
            // written through WriteInt64, unlike the int times in LimitedTimeEventMessage.
            int id = obj.id;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(id, dest);
            long startTime = obj.startTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            // WriteInt64 carries the full long range, so times beyond the int range are written
            // without truncation.
            ProtoBuf.ProtoWriter.WriteInt64(startTime, dest);
            long endTime = obj.endTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(endTime, dest);
            int minLevel = obj.minLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(minLevel, dest);
            string backgroundPrefabName = obj.backgroundPrefabName;
            // A null name writes no field 5 at all, so the name is absent from the stream rather
            // than present and empty.
            if (backgroundPrefabName != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(backgroundPrefabName, dest);
            }
            Vector3Message backgroundServerPosition = obj.backgroundServerPosition;
            if (backgroundServerPosition != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
                // The position is a nested message: the Vector3Message overload writes its
                // contents inside a length-prefixed sub-item, and a null position writes no field
                // 6.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(backgroundServerPosition, dest);
                Write(backgroundServerPosition, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
    }
}
