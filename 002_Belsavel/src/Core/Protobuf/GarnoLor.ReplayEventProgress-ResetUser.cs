/*
 * Converts several replay-event and request message types to and from the protobuf wire format
 * through protobuf-net's ProtoReader and ProtoWriter, with one static Read and one static Write
 * overload per type, chosen by the static type of the first argument. Each Read takes an optional
 * existing instance and merges the fields it finds into it. It creates and registers a fresh
 * instance as soon as any field, known or unknown, arrives, or at the end if none did, so it
 * always returns an object. Each Write first rejects any subclass of the exact type, then emits
 * fields in ascending field-number order. Nested messages are framed with StartSubItem/EndSubItem
 * around a call to the matching Write or Read overload, so a nested read or write must always be
 * bracketed by its token pair.
 */
namespace Belsavel.Core.Protobuf
{
using global::System;
using global::System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Text;
using global::System.Threading;
using global::ProtoBuf;
using global::ProtoBuf.Meta;
using global::System.IO;

public sealed partial class GarnoLor : TypeModel
{
    /// <summary>
    /// Merges one ReplayEventProgressChangeEventMessage from the reader into value, which may be
    /// null. Each field found overwrites the matching member, and fields absent from the input
    /// leave existing values untouched. The possibly new instance is returned.
    /// </summary>
    static global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage value, ProtoReader source)
    {
        // Holds the number of the field whose header was just read; it picks the switch branch
        // below.
        int fieldNumber;
        // ReadFieldHeader returns 0 once the current message or sub-item is exhausted, which ends
        // the loop; every branch must consume its field's payload before continuing, or the next
        // header read would land inside data.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
            	// Declared once per iteration and used only by the nested-message branch, which
            	// needs it to pair StartSubItem with EndSubItem.
            	SubItemToken token;
                
            	switch (fieldNumber)
                    {
                        case 1:
                            // Lazy creation. The instance is only built when a field actually
                            // arrives. NoteObject registers it with the reader before any nested
                            // content is read, so reference tracking in protobuf-net sees this
                            // object first.
                            if (value == null)
                            {
                              global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage newRef = new global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                        	// Field 1 is a length-delimited nested message: StartSubItem confines
                        	// the reader to that payload's length and EndSubItem checks it was
                        	// fully consumed and restores the outer limit.
                        	token = ProtoReader.StartSubItem(source);
                            Read(value.ChangeEventMessage, source);
                            ProtoReader.EndSubItem(token, source);
                            continue;
                        case 2:
                            if (value == null)
                            {
                              global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage newRef = new global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                            // Scalar int fields are read as varints and simply overwrite whatever
                            // value held; a repeated header for the same field means the last
                            // occurrence wins.
                            value.level = source.ReadInt32();
                            continue;
                        case 3:
                            if (value == null)
                            {
                              global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage newRef = new global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                            value.eventId = source.ReadInt32();
                            continue;
                        case 4:
                            if (value == null)
                            {
                              global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage newRef = new global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                            // startTime is read as a 32-bit int here, whereas eventStartTime in
                            // ReplayEventProgressMessage is read and written as 64-bit; changing
                            // either width must be matched on both the reading and writing side.
                            value.startTime = source.ReadInt32();
                            continue;
                        case 5:
                            if (value == null)
                            {
                              global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage newRef = new global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                            value.progressGained = source.ReadInt32();
                            continue;
                        case 6:
                            if (value == null)
                            {
                              global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage newRef = new global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                            {
                                // read multiple elements
                                var __tmp = value.rewardThresholds; // avoid accessing repeated property twice
                                // Repeated strings are appended to the existing list when there is
                                // one, and a new list is created only when the member is null.
                                var __result = __tmp;
                                if (__result == null) __result = new List<string>();
                                // FieldNumber is the field just read (6), so the do/while below
                                // keeps consuming consecutive entries that carry the same header.
                                int __fieldNumber = source.FieldNumber;
                                // The first element's header is already consumed by the outer
                                // loop, hence do/while. Example: three back-to-back field-6
                                // entries "a", "b", "c" are all added in this one pass. If another
                                // field sits between them, the outer loop reaches case 6 again and
                                // appends to the same list.
                                do { __result.Add(source.ReadString()); } while (source.TryReadFieldHeader(__fieldNumber));
                                // When the list already existed it was filled in place, so no
                                // write-back is needed; only a newly created list is assigned to
                                // the member.
                                if (__result == __tmp) __result = null;
                                if (__result != null) value.rewardThresholds = __result;
                            }
                            continue;
                        case 7:
                            if (value == null)
                            {
                              global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage newRef = new global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                            value.enterLevelTime = source.ReadInt32();
                            continue;
                        case 8:
                            if (value == null)
                            {
                              global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage newRef = new global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                            value.userLevel = source.ReadInt32();
                            continue;
                        case 9:
                            if (value == null)
                            {
                              global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage newRef = new global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                            value.league = source.ReadInt32();
                            continue;
                    }
                
                // Unknown field numbers still cause the instance to be created, so an input
                // holding only unrecognised fields yields an empty object rather than null.
                if (value == null)
                {
                  global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage newRef = new global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage();
                  ProtoReader.NoteObject(newRef, source);
                  value = newRef;
                }
                
                // SkipField discards the unknown payload according to its wire type, keeping the
                // reader aligned on the next header.
                source.SkipField();
            }
        // Reached when the input contained no fields at all, such as a zero-length sub-item; a
        // fresh registered instance is returned so callers never get null from this path.
        if (value == null)
          {
            global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage newRef = new global::Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage();
            ProtoReader.NoteObject(newRef, source);
            value = newRef;
          }
          
        return value;
    }

    /// <summary>
    /// Serialises a ReplayEventProgressLeaderboardMessage as up to three nested user lists in
    /// fields 1 to 3.
    /// </summary>
    static void Write(global::Belsavel.ReplayEvent.ReplayEventProgressLeaderboardMessage value, ProtoWriter dest)
    {
        // Only the exact type is accepted, because this writer emits just the declared fields; a
        // derived instance would lose its extra data, so ThrowUnexpectedSubtype raises instead.
        if (value.GetType() != typeof(global::Belsavel.ReplayEvent.ReplayEventProgressLeaderboardMessage))
        {
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.ReplayEvent.ReplayEventProgressLeaderboardMessage), value.GetType());
			
        }
        
        
            
            // A null list is omitted entirely, and reading the message back then leaves that
            // member as whatever the target instance already held.
            if (value.friendsList != null)
                {
            // WireType.String marks a length-delimited payload. StartSubItem reserves room for the
            // length and EndSubItem fills it in after the nested Write has produced the bytes.
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(value.friendsList, dest);
                Write(value.friendsList, dest);
                ProtoWriter.EndSubItem(token, dest);
                }
    
        
            
            if (value.bucketedList != null)
                {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(value.bucketedList, dest);
                Write(value.bucketedList, dest);
                ProtoWriter.EndSubItem(token, dest);
                }
    
        
            
            if (value.hallOfFameList != null)
                {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(value.hallOfFameList, dest);
                Write(value.hallOfFameList, dest);
                ProtoWriter.EndSubItem(token, dest);
                }
    
    }

    /// <summary>
    /// Merges a ReplayEventProgressLeaderboardMessage from the reader. Each of the three list
    /// fields is read by handing the current member to the nested Read, so repeated occurrences of
    /// the same field merge into one object.
    /// </summary>
    static global::Belsavel.ReplayEvent.ReplayEventProgressLeaderboardMessage Read(global::Belsavel.ReplayEvent.ReplayEventProgressLeaderboardMessage value, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
            	SubItemToken token;
                
                // Scratch holder shared by all three branches, since the three fields are of the
                // same nested type.
                global::Belsavel.ReplayEvent.ReplayEventLeaderboardUserListMessage userList;
                switch (fieldNumber)
                    {
                        case 1:
                            if (value == null)
                            {
                              global::Belsavel.ReplayEvent.ReplayEventProgressLeaderboardMessage newRef = new global::Belsavel.ReplayEvent.ReplayEventProgressLeaderboardMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                        	token = ProtoReader.StartSubItem(source);
                            // Passing the existing list lets the nested Read merge into it. If it
                            // was null, the nested Read creates one, and the returned reference is
                            // what must be kept.
                            userList = Read(value.friendsList, source);
                            ProtoReader.EndSubItem(token, source);
                            // The write-back is what attaches a newly created list to the parent;
                            // the null guard keeps an existing list if the nested call yields
                            // nothing.
                            if (userList != null) value.friendsList = userList;
                            continue;
                        case 2:
                            if (value == null)
                            {
                              global::Belsavel.ReplayEvent.ReplayEventProgressLeaderboardMessage newRef = new global::Belsavel.ReplayEvent.ReplayEventProgressLeaderboardMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                        	token = ProtoReader.StartSubItem(source);
                            userList = Read(value.bucketedList, source);
                            ProtoReader.EndSubItem(token, source);
                            if (userList != null) value.bucketedList = userList;
                            continue;
                        case 3:
                            if (value == null)
                            {
                              global::Belsavel.ReplayEvent.ReplayEventProgressLeaderboardMessage newRef = new global::Belsavel.ReplayEvent.ReplayEventProgressLeaderboardMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                        	token = ProtoReader.StartSubItem(source);
                            userList = Read(value.hallOfFameList, source);
                            ProtoReader.EndSubItem(token, source);
                            if (userList != null) value.hallOfFameList = userList;
                            continue;
                    }
                
                if (value == null)
                {
                  global::Belsavel.ReplayEvent.ReplayEventProgressLeaderboardMessage newRef = new global::Belsavel.ReplayEvent.ReplayEventProgressLeaderboardMessage();
                  ProtoReader.NoteObject(newRef, source);
                  value = newRef;
                }
                
                // Unrecognised field numbers are skipped without error, so messages carrying extra
                // fields still read.
                source.SkipField();
            }
        if (value == null)
          {
            global::Belsavel.ReplayEvent.ReplayEventProgressLeaderboardMessage newRef = new global::Belsavel.ReplayEvent.ReplayEventProgressLeaderboardMessage();
            ProtoReader.NoteObject(newRef, source);
            value = newRef;
          }
          
        return value;
    }

    /// <summary>
    /// Serialises ReplayEventProgressMessage as four scalar varint fields. There is no
    /// default-value check, so every field is always emitted. For example, userId 0 still writes
    /// its header followed by a single zero byte.
    /// </summary>
    static void Write(global::Belsavel.ReplayEvent.ReplayEventProgressMessage value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::Belsavel.ReplayEvent.ReplayEventProgressMessage))
        {
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.ReplayEvent.ReplayEventProgressMessage), value.GetType());
			
        }
        
        
            // Each member is copied into a local before writing so the property or field is read
            // exactly once.
            global::System.Int32 userId = value.userId;
            
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteInt32(userId, dest);
                
            global::System.Int32 eventId = value.eventId;
            
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(eventId, dest);
                
            // The token-count member is written under field 3; its wire number must match case 3
            // in the Read below.
            global::System.Int32 tokenCount = value.currentNumberOfReplayEventTokens;
            
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(tokenCount, dest);
                
            // eventStartTime is the only 64-bit field of this message, so it uses WriteInt64;
            // writing it with WriteInt32 would truncate values beyond the int range.
            global::System.Int64 eventStartTime = value.eventStartTime;
            
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteInt64(eventStartTime, dest);
                
    }

    /// <summary>
    /// Merges a ReplayEventProgressMessage from the reader, mirroring the four fields written above
    /// by number and width.
    /// </summary>
    static global::Belsavel.ReplayEvent.ReplayEventProgressMessage Read(global::Belsavel.ReplayEvent.ReplayEventProgressMessage value, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
            	
                switch (fieldNumber)
                    {
                        case 1:
                            if (value == null)
                            {
                              global::Belsavel.ReplayEvent.ReplayEventProgressMessage newRef = new global::Belsavel.ReplayEvent.ReplayEventProgressMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                            // Field 1 is read back into userId as a 32-bit varint, matching
                            // WriteInt32 in the writer.
                            value.userId = source.ReadInt32();
                            continue;
                        case 2:
                            if (value == null)
                            {
                              global::Belsavel.ReplayEvent.ReplayEventProgressMessage newRef = new global::Belsavel.ReplayEvent.ReplayEventProgressMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                            value.eventId = source.ReadInt32();
                            continue;
                        case 3:
                            if (value == null)
                            {
                              global::Belsavel.ReplayEvent.ReplayEventProgressMessage newRef = new global::Belsavel.ReplayEvent.ReplayEventProgressMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                            value.currentNumberOfReplayEventTokens = source.ReadInt32();
                            continue;
                        case 4:
                            if (value == null)
                            {
                              global::Belsavel.ReplayEvent.ReplayEventProgressMessage newRef = new global::Belsavel.ReplayEvent.ReplayEventProgressMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                            // Read as Int64 to match WriteInt64; a varint written from a large
                            // long would not fit if read with ReadInt32.
                            value.eventStartTime = source.ReadInt64();
                            continue;
                    }
                
                // Unknown fields still force instance creation before being skipped, as in the
                // other readers.
                if (value == null)
                {
                  global::Belsavel.ReplayEvent.ReplayEventProgressMessage newRef = new global::Belsavel.ReplayEvent.ReplayEventProgressMessage();
                  ProtoReader.NoteObject(newRef, source);
                  value = newRef;
                }
                
                source.SkipField();
            }
        // An input with no fields at all returns a new default instance rather than null.
        if (value == null)
          {
            global::Belsavel.ReplayEvent.ReplayEventProgressMessage newRef = new global::Belsavel.ReplayEvent.ReplayEventProgressMessage();
            ProtoReader.NoteObject(newRef, source);
            value = newRef;
          }
          
        return value;
    }

    /// <summary>
    /// Serialises ReplayEventRewardsMessage as two optional nested messages of different types:
    /// token rewards in field 1 and leaderboard rewards in field 2.
    /// </summary>
    static void Write(global::Belsavel.ReplayEvent.ReplayEventRewardsMessage value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::Belsavel.ReplayEvent.ReplayEventRewardsMessage))
        {
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.ReplayEvent.ReplayEventRewardsMessage), value.GetType());
			
        }
        
        
            
            // Each nested message is written only when present. The inner Write overload is picked
            // by the member's static type, so the two calls go to different serialisers.
            if (value.tokenRewardsMessage != null)
                {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(value.tokenRewardsMessage, dest);
                Write(value.tokenRewardsMessage, dest);
                ProtoWriter.EndSubItem(token, dest);
                }
    
        
            
            if (value.leaderboardRewardsMessage != null)
                {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(value.leaderboardRewardsMessage, dest);
                Write(value.leaderboardRewardsMessage, dest);
                ProtoWriter.EndSubItem(token, dest);
                }
    
    }

    /// <summary>
    /// Merges a ReplayEventRewardsMessage from the reader, delegating each of its two nested fields
    /// to the Read overload for that field's type.
    /// </summary>
    static global::Belsavel.ReplayEvent.ReplayEventRewardsMessage Read(global::Belsavel.ReplayEvent.ReplayEventRewardsMessage value, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
            	SubItemToken token;
                
                // Two separate scratch locals are needed because the two fields are different
                // nested types with different Read overloads.
                global::Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage tokenRewards;
                global::Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage leaderboardRewards;
                switch (fieldNumber)
                    {
                        case 1:
                            if (value == null)
                            {
                              global::Belsavel.ReplayEvent.ReplayEventRewardsMessage newRef = new global::Belsavel.ReplayEvent.ReplayEventRewardsMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                        	token = ProtoReader.StartSubItem(source);
                            // The current member is passed in so a repeated field 1 merges into
                            // the same object instead of replacing it.
                            tokenRewards = Read(value.tokenRewardsMessage, source);
                            ProtoReader.EndSubItem(token, source);
                            // A nested message created by the inner Read only becomes part of the
                            // parent through this assignment.
                            if (tokenRewards != null) value.tokenRewardsMessage = tokenRewards;
                            continue;
                        case 2:
                            if (value == null)
                            {
                              global::Belsavel.ReplayEvent.ReplayEventRewardsMessage newRef = new global::Belsavel.ReplayEvent.ReplayEventRewardsMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                        	token = ProtoReader.StartSubItem(source);
                            leaderboardRewards = Read(value.leaderboardRewardsMessage, source);
                            ProtoReader.EndSubItem(token, source);
                            // The same write-back rule applies to the leaderboard rewards in field
                            // 2.
                            if (leaderboardRewards != null) value.leaderboardRewardsMessage = leaderboardRewards;
                            continue;
                    }
                
                if (value == null)
                {
                  global::Belsavel.ReplayEvent.ReplayEventRewardsMessage newRef = new global::Belsavel.ReplayEvent.ReplayEventRewardsMessage();
                  ProtoReader.NoteObject(newRef, source);
                  value = newRef;
                }
                
                // Unknown fields are skipped here as well, so new fields added by a sender do not
                // break this reader.
                source.SkipField();
            }
        if (value == null)
          {
            global::Belsavel.ReplayEvent.ReplayEventRewardsMessage newRef = new global::Belsavel.ReplayEvent.ReplayEventRewardsMessage();
            ProtoReader.NoteObject(newRef, source);
            value = newRef;
          }
          
        return value;
    }

    /// <summary>
    /// Serialises a RequestMessage. Fields 1 to 9 and 11 are strings written only when non-null, so
    /// an empty string is still emitted as a zero-length value while null is omitted. Field 10 is a
    /// repeated nested message.
    /// </summary>
    static void Write(global::Belsavel.Core.API.RequestMessage value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::Belsavel.Core.API.RequestMessage))
        {
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.RequestMessage), value.GetType());
			
        }
        
        
            // Each string member is read once into a local, then tested and written.
            global::System.String cv = value.cv;
            if (cv != null)
                {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoWriter.WriteString(cv, dest);
                }
     
            global::System.String method = value.method;
            if (method != null)
                {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(method, dest);
                }
     
            global::System.String ctx = value.ctx;
            if (ctx != null)
                {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(ctx, dest);
                }
     
            global::System.String st = value.st;
            if (st != null)
                {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                ProtoWriter.WriteString(st, dest);
                }
     
            global::System.String sh = value.sh;
            if (sh != null)
                {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoWriter.WriteString(sh, dest);
                }
     
            global::System.String rf = value.rf;
            if (rf != null)
                {
                ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
                ProtoWriter.WriteString(rf, dest);
                }
     
            global::System.String vsdrf = value.vsdrf;
            if (vsdrf != null)
                {
                ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
                ProtoWriter.WriteString(vsdrf, dest);
                }
     
            global::System.String nflrt = value.nflrt;
            if (nflrt != null)
                {
                ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
                ProtoWriter.WriteString(nflrt, dest);
                }
     
            global::System.String ct = value.ct;
            if (ct != null)
                {
                ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
                ProtoWriter.WriteString(ct, dest);
                }
     
        if (value.changeEvents != null)
            {
            // Each element becomes its own field-10 entry framed as a sub-item, so the repeated
            // field is not packed.
            foreach (SelfDescribingProtobufMessage changeEvent in value.changeEvents)
                if (changeEvent != null)
                    {
                    ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(changeEvent, dest);
                        // Each element is written through the SelfDescribingProtobufMessage
                        // overload of Write, which must match the Read overload used for field 10
                        // below.
                        Write(changeEvent, dest);
                        ProtoWriter.EndSubItem(token, dest);
                    }
          
            }
            
            // osName is written after the repeated field so the output stays in ascending
            // field-number order.
            global::System.String osName = value.osName;
            if (osName != null)
                {
                ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
                ProtoWriter.WriteString(osName, dest);
                }
     
    }

    /// <summary>
    /// Merges a RequestMessage from the reader. String fields overwrite their members, and repeated
    /// change events are appended to any existing array.
    /// </summary>
    static global::Belsavel.Core.API.RequestMessage Read(global::Belsavel.Core.API.RequestMessage value, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
            	// Scratch for the string branches, each of which reads into it and then tests
            	// before assigning.
            	string text;
                
            	switch (fieldNumber)
                    {
                        case 1:
                            if (value == null)
                            {
                              global::Belsavel.Core.API.RequestMessage newRef = new global::Belsavel.Core.API.RequestMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                        	text = source.ReadString();
                            // The null test leaves the existing member unchanged if ReadString
                            // yields null; an empty string is still assigned.
                            if (text != null) value.cv = text;
                            continue;
                        case 2:
                            if (value == null)
                            {
                              global::Belsavel.Core.API.RequestMessage newRef = new global::Belsavel.Core.API.RequestMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                        	text = source.ReadString();
                            if (text != null) value.method = text;
                            continue;
                        case 3:
                            if (value == null)
                            {
                              global::Belsavel.Core.API.RequestMessage newRef = new global::Belsavel.Core.API.RequestMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                        	text = source.ReadString();
                            if (text != null) value.ctx = text;
                            continue;
                        case 4:
                            if (value == null)
                            {
                              global::Belsavel.Core.API.RequestMessage newRef = new global::Belsavel.Core.API.RequestMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                        	text = source.ReadString();
                            if (text != null) value.st = text;
                            continue;
                        case 5:
                            if (value == null)
                            {
                              global::Belsavel.Core.API.RequestMessage newRef = new global::Belsavel.Core.API.RequestMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                        	text = source.ReadString();
                            if (text != null) value.sh = text;
                            continue;
                        case 6:
                            if (value == null)
                            {
                              global::Belsavel.Core.API.RequestMessage newRef = new global::Belsavel.Core.API.RequestMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                        	text = source.ReadString();
                            if (text != null) value.rf = text;
                            continue;
                        case 7:
                            if (value == null)
                            {
                              global::Belsavel.Core.API.RequestMessage newRef = new global::Belsavel.Core.API.RequestMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                        	text = source.ReadString();
                            if (text != null) value.vsdrf = text;
                            continue;
                        case 8:
                            if (value == null)
                            {
                              global::Belsavel.Core.API.RequestMessage newRef = new global::Belsavel.Core.API.RequestMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                        	text = source.ReadString();
                            if (text != null) value.nflrt = text;
                            continue;
                        case 9:
                            if (value == null)
                            {
                              global::Belsavel.Core.API.RequestMessage newRef = new global::Belsavel.Core.API.RequestMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                        	text = source.ReadString();
                            if (text != null) value.ct = text;
                            continue;
                        case 10:
                            if (value == null)
                            {
                              global::Belsavel.Core.API.RequestMessage newRef = new global::Belsavel.Core.API.RequestMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                        	{                                
                                // read multiple elements
                                var __tmp = value.changeEvents; // avoid accessing repeated property twice
                                // The existing array is kept in __tmpNew so its elements can be
                                // placed ahead of the newly read ones.
                                SelfDescribingProtobufMessage[] __tmpNew = __tmp;
                                // New elements are gathered in a list first, because the number of
                                // consecutive field-10 entries is unknown until TryReadFieldHeader
                                // stops matching.
                                var __tmpNewList = new global::System.Collections.Generic.List<SelfDescribingProtobufMessage>();
                                int __fieldNumber = source.FieldNumber;
                                do {
                            	SubItemToken token = ProtoReader.StartSubItem(source);
                                // Passing null makes the nested Read build a fresh instance for
                                // every element rather than merging into a shared one.
                                __tmpNewList.Add(Read((SelfDescribingProtobufMessage)null, source));
                                ProtoReader.EndSubItem(token, source);
                                 } while (source.TryReadFieldHeader(__fieldNumber));
                                
                                // The old length is 0 when the member was null, so the copy of the
                                // old array below is skipped in that case.
                                int __oldLen = __tmpNew == null ? 0 : __tmpNew.Length;
                                // __fieldNumber is no longer needed as a header number once the
                                // loop has ended, so it is reused to hold the old length as the
                                // insertion offset.
                                __fieldNumber = __oldLen;
                                // The array is rebuilt at the combined size. For example, an
                                // existing array of length 2 and three new elements give a
                                // length-5 array, with old items at 0 to 1 and new ones at 2 to 4.
                                var __newArr = new SelfDescribingProtobufMessage[__oldLen + __tmpNewList.Count];
                                if (__fieldNumber != 0) __tmpNew.CopyTo(__newArr, 0);
                                __tmpNewList.CopyTo(__newArr, __fieldNumber);
                                __tmpNew = __newArr;
                                
                                // The new array always replaces the member. Field-10 entries that
                                // are not adjacent on the wire each trigger a separate
                                // reallocation and append.
                                if (__tmpNew != null) value.changeEvents = __tmpNew;
                            }
                            continue;
                        case 11:
                            if (value == null)
                            {
                              global::Belsavel.Core.API.RequestMessage newRef = new global::Belsavel.Core.API.RequestMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                        	text = source.ReadString();
                            // osName follows the same null-guarded assignment as the other string
                            // fields.
                            if (text != null) value.osName = text;
                            continue;
                    }
                
                if (value == null)
                {
                  global::Belsavel.Core.API.RequestMessage newRef = new global::Belsavel.Core.API.RequestMessage();
                  ProtoReader.NoteObject(newRef, source);
                  value = newRef;
                }
                
                // Any field number outside 1 to 11 is skipped by wire type.
                source.SkipField();
            }
        if (value == null)
          {
            global::Belsavel.Core.API.RequestMessage newRef = new global::Belsavel.Core.API.RequestMessage();
            ProtoReader.NoteObject(newRef, source);
            value = newRef;
          }
          
        return value;
    }

    /// <summary>
    /// Serialises a ResetUserMessage as a single nested RequestMessage in field 1, omitted when
    /// null.
    /// </summary>
    static void Write(global::Belsavel.Core.API.ResetUserMessage value, ProtoWriter dest)
    {
        if (value.GetType() != typeof(global::Belsavel.Core.API.ResetUserMessage))
        {
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.API.ResetUserMessage), value.GetType());
			
        }
        
        
            
            if (value.RequestMessage != null)
                {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(value.RequestMessage, dest);
                // The nested write goes through the RequestMessage overload above, so the
                // reset-user payload on the wire is exactly a framed RequestMessage.
                Write(value.RequestMessage, dest);
                ProtoWriter.EndSubItem(token, dest);
                }
    
    }

    /// <summary>
    /// Merges a ResetUserMessage from the reader. Its only known field, field 1, is a nested
    /// RequestMessage merged into any existing one.
    /// </summary>
    static global::Belsavel.Core.API.ResetUserMessage Read(global::Belsavel.Core.API.ResetUserMessage value, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            {
            	SubItemToken token;
                
                global::Belsavel.Core.API.RequestMessage requestMessage;
                switch (fieldNumber)
                    {
                        case 1:
                            if (value == null)
                            {
                              global::Belsavel.Core.API.ResetUserMessage newRef = new global::Belsavel.Core.API.ResetUserMessage();
                              ProtoReader.NoteObject(newRef, source);
                              value = newRef;
                            }
                            
                        	token = ProtoReader.StartSubItem(source);
                            // The existing RequestMessage is passed in so repeated field-1 entries
                            // merge into one object instead of replacing it.
                            requestMessage = Read(value.RequestMessage, source);
                            ProtoReader.EndSubItem(token, source);
                            // A RequestMessage created by the nested Read becomes attached to the
                            // parent only through this assignment.
                            if (requestMessage != null) value.RequestMessage = requestMessage;
                            continue;
                    }
                
                if (value == null)
                {
                  global::Belsavel.Core.API.ResetUserMessage newRef = new global::Belsavel.Core.API.ResetUserMessage();
                  ProtoReader.NoteObject(newRef, source);
                  value = newRef;
                }
                
                // Fields other than 1 are skipped, so extra data in a reset-user payload is
                // ignored.
                source.SkipField();
            }
        // With an empty input, a fresh ResetUserMessage is returned whose RequestMessage member
        // keeps its default.
        if (value == null)
          {
            global::Belsavel.Core.API.ResetUserMessage newRef = new global::Belsavel.Core.API.ResetUserMessage();
            ProtoReader.NoteObject(newRef, source);
            value = newRef;
          }
          
        return value;
    }
}
}
