/*
 * Converts six game message types to and from the protocol buffer wire format, as Write and Read
 * overloads built on the protobuf-net ProtoWriter and ProtoReader primitives. Each Write emits a
 * field header and then the value for each member. Nested messages and list elements are wrapped
 * in StartSubItem/EndSubItem so they become length-delimited, and their contents are handed to the
 * Write or Read overload for their type. Each Read loops over field headers until ReadFieldHeader
 * returns zero, dispatches on the field number and creates the target object only when it first
 * needs one. Field numbers in a Write and its matching Read must stay identical, or data written
 * by one will not read back through the other.
 */
using System;
using System.Collections.Generic;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Emits every entry of distributions as a separate field 1 record. The message itself has
        /// no other fields, so a null or empty list writes nothing at all.
        /// </summary>
        private static void Write( Belsavel.Game.AppTimedOrderSetBalloonDistributionsMessage message, ProtoBuf.ProtoWriter writer )
        {
            // The runtime type must be exactly this class. A derived instance throws through
            // ThrowUnexpectedSubtype instead of being written with only the base members. Each
            // Write in this class starts with the same check for its own type.
            if( message.GetType() != typeof( Belsavel.Game.AppTimedOrderSetBalloonDistributionsMessage ) )
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype( typeof( Belsavel.Game.AppTimedOrderSetBalloonDistributionsMessage ), message.GetType() );
            }
            // A null list is skipped entirely. Read then never meets field 1 and leaves
            // distributions as the target object already had it.
            if( null != message.distributions )
            {
                global::System.Collections.Generic.List<global::Belsavel.Game.AppTimedOrderSetBalloonDistributionMessage> distributions = message.distributions;
                foreach( global::Belsavel.Game.AppTimedOrderSetBalloonDistributionMessage distribution in distributions )
                {
                    // Repeated message fields are not packed: each element gets its own header
                    // with tag 1 and the length-delimited String wire type. For example, three
                    // distributions produce three consecutive field-1 records.
                    ProtoBuf.ProtoWriter.WriteFieldHeader( 1, ProtoBuf.WireType.String, writer );
                    // StartSubItem opens the length-delimited region for the nested message and
                    // returns a token, and EndSubItem closes that same region once the nested
                    // Write has finished. The three calls must stay paired and in this order for
                    // the nested bytes to be framed correctly.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem( distribution, writer );
                    Write( distribution, writer );
                    ProtoBuf.ProtoWriter.EndSubItem( token, writer );
                }
            }
        }
        /// <summary>
        /// Returns message with any field-1 entries appended to its list. When message is null a
        /// new instance is built, so on every path through this method the result is non-null.
        /// </summary>
        private static Belsavel.Game.AppTimedOrderSetBalloonDistributionsMessage Read( Belsavel.Game.AppTimedOrderSetBalloonDistributionsMessage message, ProtoBuf.ProtoReader reader )
        {
            int field;
            // ReadFieldHeader returns 0 at the end of the current message, which ends the loop.
            // When this method runs inside a nested call, that end is the boundary opened by the
            // caller's StartSubItem.
            while( 0 < ( field = reader.ReadFieldHeader() ) )
            {
                switch( field )
                {
                    case 1:
                    {
                        // The object is created lazily on the first field seen and registered with
                        // NoteObject as soon as it exists, before any of its contents are read.
                        // Every case below repeats this step, so whichever field comes first
                        // creates the instance.
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimedOrderSetBalloonDistributionsMessage created = new global::Belsavel.Game.AppTimedOrderSetBalloonDistributionsMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        global::System.Collections.Generic.List<global::Belsavel.Game.AppTimedOrderSetBalloonDistributionMessage> list = message.distributions;
                        // original records the list as it was on entry. The property is assigned
                        // only when a new list had to be created here; an existing list is
                        // appended to in place. For example, 2 entries already present plus 3 read
                        // from the input give 5.
                        global::System.Collections.Generic.List<global::Belsavel.Game.AppTimedOrderSetBalloonDistributionMessage> original = list;
                        if( null == list )
                        {
                            list = new global::System.Collections.Generic.List<global::Belsavel.Game.AppTimedOrderSetBalloonDistributionMessage>();
                        }
                        // fieldNumber is captured so TryReadFieldHeader consumes the next header
                        // only when it repeats this same field. A run of consecutive entries is
                        // therefore read in one pass, and any other header is left for the outer
                        // while loop.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            global::System.Collections.Generic.List<global::Belsavel.Game.AppTimedOrderSetBalloonDistributionMessage> target = list;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem( reader );
                            // Each element is read into a fresh object, because null is passed in,
                            // and inside its own sub-item boundary. An element therefore never
                            // merges into a previous one.
                            global::Belsavel.Game.AppTimedOrderSetBalloonDistributionMessage item = Read( (global::Belsavel.Game.AppTimedOrderSetBalloonDistributionMessage)null, reader );
                            ProtoBuf.ProtoReader.EndSubItem( token, reader );
                            // If field-1 records are separated by another field in the input, the
                            // outer loop enters this case again and the later run is appended to
                            // the same list.
                            target.Add( item );
                        } while( reader.TryReadFieldHeader( fieldNumber ) );
                        if( original != list )
                        {
                            message.distributions = list;
                        }
                        break;
                    }
                    default:
                    {
                        // The instance is still created for an unknown field. This way an input
                        // that holds only unrecognized fields yields an empty object rather than
                        // null.
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimedOrderSetBalloonDistributionsMessage created = new global::Belsavel.Game.AppTimedOrderSetBalloonDistributionsMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        // SkipField discards the value according to its wire type, so input
                        // carrying field numbers this method does not handle still reads without
                        // failing.
                        reader.SkipField();
                        break;
                    }
                }
            }
            // Reached when the input held no fields at all, for example an empty sub-item. An
            // empty instance is returned instead of null.
            if( null == message )
            {
                global::Belsavel.Game.AppTimedOrderSetBalloonDistributionsMessage created = new global::Belsavel.Game.AppTimedOrderSetBalloonDistributionsMessage();
                ProtoBuf.ProtoReader.NoteObject( created, reader );
                message = created;
            }
            return message;
        }
        /// <summary>
        /// Writes the order list, the integer settings, five optional strings, the icon list,
        /// rewardTier and two nested component messages, each under its own field number from 1 to
        /// 10 or 100 and 101. Read for this type must use the same numbers.
        /// </summary>
        private static void Write( Belsavel.Game.AppTimedOrderSetMessage message, ProtoBuf.ProtoWriter writer )
        {
            if( message.GetType() != typeof( Belsavel.Game.AppTimedOrderSetMessage ) )
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype( typeof( Belsavel.Game.AppTimedOrderSetMessage ), message.GetType() );
            }
            // As with distributions, a null orders list adds no records, and every element becomes
            // its own field-1 sub-item.
            if( null != message.orders )
            {
                global::System.Collections.Generic.List<global::Belsavel.Game.AppTimedOrderMessage> orders = message.orders;
                foreach( global::Belsavel.Game.AppTimedOrderMessage order in orders )
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader( 1, ProtoBuf.WireType.String, writer );
                    ProtoBuf.SubItemToken orderToken = ProtoBuf.ProtoWriter.StartSubItem( order, writer );
                    Write( order, writer );
                    ProtoBuf.ProtoWriter.EndSubItem( orderToken, writer );
                }
            }
            // Integer members are written unconditionally, so a value of 0 still costs a one-byte
            // header and a one-byte varint. Only reference-typed members are skipped when they are
            // null.
            int upgradeLevel = message.upgradeLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader( 2, ProtoBuf.WireType.Variant, writer );
            ProtoBuf.ProtoWriter.WriteInt32( upgradeLevel, writer );
            int scheduleIndex = message.scheduleIndex;
            ProtoBuf.ProtoWriter.WriteFieldHeader( 3, ProtoBuf.WireType.Variant, writer );
            ProtoBuf.ProtoWriter.WriteInt32( scheduleIndex, writer );
            // Each string is written only when it is non-null. An empty string still produces a
            // header and a zero length, so it reads back as empty rather than staying unset.
            if( null != message.lockedMessageHeader )
            {
                string lockedMessageHeader = message.lockedMessageHeader;
                ProtoBuf.ProtoWriter.WriteFieldHeader( 4, ProtoBuf.WireType.String, writer );
                ProtoBuf.ProtoWriter.WriteString( lockedMessageHeader, writer );
            }
            if( null != message.lockedMessageDescription )
            {
                string lockedMessageDescription = message.lockedMessageDescription;
                ProtoBuf.ProtoWriter.WriteFieldHeader( 5, ProtoBuf.WireType.String, writer );
                ProtoBuf.ProtoWriter.WriteString( lockedMessageDescription, writer );
            }
            if( null != message.guideImageName )
            {
                string guideImageName = message.guideImageName;
                ProtoBuf.ProtoWriter.WriteFieldHeader( 6, ProtoBuf.WireType.String, writer );
                ProtoBuf.ProtoWriter.WriteString( guideImageName, writer );
            }
            if( null != message.guideName )
            {
                string guideName = message.guideName;
                ProtoBuf.ProtoWriter.WriteFieldHeader( 7, ProtoBuf.WireType.String, writer );
                ProtoBuf.ProtoWriter.WriteString( guideName, writer );
            }
            if( null != message.guideInfoDescription )
            {
                string guideInfoDescription = message.guideInfoDescription;
                ProtoBuf.ProtoWriter.WriteFieldHeader( 8, ProtoBuf.WireType.String, writer );
                ProtoBuf.ProtoWriter.WriteString( guideInfoDescription, writer );
            }
            // Each icon is a separate field-9 record rather than one packed block, matching the
            // do/while loop in Read that appends strings one at a time.
            if( null != message.lootRewardIcons )
            {
                global::System.Collections.Generic.List<string> lootRewardIcons = message.lootRewardIcons;
                foreach( string icon in lootRewardIcons )
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader( 9, ProtoBuf.WireType.String, writer );
                    ProtoBuf.ProtoWriter.WriteString( icon, writer );
                }
            }
            // rewardTier comes after the icons and before the nested messages. The order on the
            // wire does not matter to Read, which dispatches on the field number, but Write keeps
            // ascending field order.
            int rewardTier = message.rewardTier;
            ProtoBuf.ProtoWriter.WriteFieldHeader( 10, ProtoBuf.WireType.Variant, writer );
            ProtoBuf.ProtoWriter.WriteInt32( rewardTier, writer );
            if( null != message.rewardComponentMessage )
            {
                global::Belsavel.EntityComponentSystem.RewardComponentMessage reward = message.rewardComponentMessage;
                // Tags 100 and 101 hold nested messages. Because the header value is 100 shifted
                // left by 3 plus wire type 2, which is 802, it needs two varint bytes instead of
                // the one byte used for fields 1 to 15.
                ProtoBuf.ProtoWriter.WriteFieldHeader( 100, ProtoBuf.WireType.String, writer );
                ProtoBuf.SubItemToken rewardToken = ProtoBuf.ProtoWriter.StartSubItem( reward, writer );
                Write( reward, writer );
                ProtoBuf.ProtoWriter.EndSubItem( rewardToken, writer );
            }
            // The timer component is nested the same way under field 101 and is written only when
            // present.
            if( null != message.AppTimerComponentMessage )
            {
                global::Belsavel.Game.AppTimerComponentMessage timer = message.AppTimerComponentMessage;
                ProtoBuf.ProtoWriter.WriteFieldHeader( 101, ProtoBuf.WireType.String, writer );
                ProtoBuf.SubItemToken timerToken = ProtoBuf.ProtoWriter.StartSubItem( timer, writer );
                Write( timer, writer );
                ProtoBuf.ProtoWriter.EndSubItem( timerToken, writer );
            }
        }
        /// <summary>
        /// Fills message, or a new instance if it is null, from the fields in the input. Fields
        /// absent from the input leave the existing values untouched, so passing in an existing
        /// object merges the input into it.
        /// </summary>
        private static Belsavel.Game.AppTimedOrderSetMessage Read( Belsavel.Game.AppTimedOrderSetMessage message, ProtoBuf.ProtoReader reader )
        {
            int field;
            while( 0 < ( field = reader.ReadFieldHeader() ) )
            {
                switch( field )
                {
                    case 1:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimedOrderSetMessage created = new global::Belsavel.Game.AppTimedOrderSetMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        global::System.Collections.Generic.List<global::Belsavel.Game.AppTimedOrderMessage> list = message.orders;
                        global::System.Collections.Generic.List<global::Belsavel.Game.AppTimedOrderMessage> original = list;
                        if( null == list )
                        {
                            list = new global::System.Collections.Generic.List<global::Belsavel.Game.AppTimedOrderMessage>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            global::System.Collections.Generic.List<global::Belsavel.Game.AppTimedOrderMessage> target = list;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem( reader );
                            global::Belsavel.Game.AppTimedOrderMessage item = Read( (global::Belsavel.Game.AppTimedOrderMessage)null, reader );
                            ProtoBuf.ProtoReader.EndSubItem( token, reader );
                            target.Add( item );
                        } while( reader.TryReadFieldHeader( fieldNumber ) );
                        if( original != list )
                        {
                            message.orders = list;
                        }
                        break;
                    }
                    case 2:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimedOrderSetMessage created = new global::Belsavel.Game.AppTimedOrderSetMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        // Scalar values overwrite whatever the object held. If the same field
                        // appears twice, the last value read wins.
                        int value = reader.ReadInt32();
                        message.upgradeLevel = value;
                        break;
                    }
                    case 3:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimedOrderSetMessage created = new global::Belsavel.Game.AppTimedOrderSetMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        int value = reader.ReadInt32();
                        message.scheduleIndex = value;
                        break;
                    }
                    case 4:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimedOrderSetMessage created = new global::Belsavel.Game.AppTimedOrderSetMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        // The non-null check guards the assignment, so the existing string is
                        // replaced only when the reader produced a value.
                        string value = reader.ReadString();
                        if( null != value )
                        {
                            message.lockedMessageHeader = value;
                        }
                        break;
                    }
                    case 5:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimedOrderSetMessage created = new global::Belsavel.Game.AppTimedOrderSetMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        string value = reader.ReadString();
                        if( null != value )
                        {
                            message.lockedMessageDescription = value;
                        }
                        break;
                    }
                    case 6:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimedOrderSetMessage created = new global::Belsavel.Game.AppTimedOrderSetMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        string value = reader.ReadString();
                        if( null != value )
                        {
                            message.guideImageName = value;
                        }
                        break;
                    }
                    case 7:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimedOrderSetMessage created = new global::Belsavel.Game.AppTimedOrderSetMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        string value = reader.ReadString();
                        if( null != value )
                        {
                            message.guideName = value;
                        }
                        break;
                    }
                    case 8:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimedOrderSetMessage created = new global::Belsavel.Game.AppTimedOrderSetMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        string value = reader.ReadString();
                        if( null != value )
                        {
                            message.guideInfoDescription = value;
                        }
                        break;
                    }
                    case 9:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimedOrderSetMessage created = new global::Belsavel.Game.AppTimedOrderSetMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        // Strings need no sub-item, since each one is a single length-delimited
                        // value. Incoming icons are appended after any that the object already
                        // holds.
                        global::System.Collections.Generic.List<string> icons = message.lootRewardIcons;
                        global::System.Collections.Generic.List<string> original = icons;
                        if( null == icons )
                        {
                            icons = new global::System.Collections.Generic.List<string>();
                        }
                        // As with the message lists, TryReadFieldHeader keeps reading while the
                        // next header repeats field 9, and any other field returns control to the
                        // outer loop.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            string str = reader.ReadString();
                            icons.Add(str);
                        } while( reader.TryReadFieldHeader( fieldNumber ) );
                        // A new list is stored on the object only when one was created above. An
                        // existing list has already been updated in place.
                        if( original != icons )
                        {
                            message.lootRewardIcons = icons;
                        }
                        break;
                    }
                    case 10:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimedOrderSetMessage created = new global::Belsavel.Game.AppTimedOrderSetMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        int value = reader.ReadInt32();
                        message.rewardTier = value;
                        break;
                    }
                    case 100:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimedOrderSetMessage created = new global::Belsavel.Game.AppTimedOrderSetMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        // The current nested object is passed to the Read overload for its type,
                        // which lets that overload fill the same instance when one exists. When it
                        // is null, the overload receives null and returns whatever it builds.
                        global::Belsavel.EntityComponentSystem.RewardComponentMessage existing = message.rewardComponentMessage;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem( reader );
                        global::Belsavel.EntityComponentSystem.RewardComponentMessage reward = Read( existing, reader );
                        ProtoBuf.ProtoReader.EndSubItem( token, reader );
                        // Only a non-null result replaces the property, so an existing component
                        // is kept if nothing comes back.
                        if( null != reward )
                        {
                            message.rewardComponentMessage = reward;
                        }
                        break;
                    }
                    case 101:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimedOrderSetMessage created = new global::Belsavel.Game.AppTimedOrderSetMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        // Field 101 follows the same pattern as field 100, with the timer
                        // component as the nested object.
                        global::Belsavel.Game.AppTimerComponentMessage existing = message.AppTimerComponentMessage;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem( reader );
                        global::Belsavel.Game.AppTimerComponentMessage timer = Read( existing, reader );
                        ProtoBuf.ProtoReader.EndSubItem( token, reader );
                        if( null != timer )
                        {
                            message.AppTimerComponentMessage = timer;
                        }
                        break;
                    }
                    default:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimedOrderSetMessage created = new global::Belsavel.Game.AppTimedOrderSetMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        reader.SkipField();
                        break;
                    }
                }
            }
            if( null == message )
            {
                global::Belsavel.Game.AppTimedOrderSetMessage created = new global::Belsavel.Game.AppTimedOrderSetMessage();
                ProtoBuf.ProtoReader.NoteObject( created, reader );
                message = created;
            }
            return message;
        }
        /// <summary>
        /// Writes all four timer fields unconditionally as varints. The three long members go
        /// through WriteInt64, so a negative value takes ten bytes on the wire, and started is
        /// written as 0 or 1.
        /// </summary>
        private static void Write( Belsavel.Game.AppTimerComponentMessage message, ProtoBuf.ProtoWriter writer )
        {
            if( message.GetType() != typeof( Belsavel.Game.AppTimerComponentMessage ) )
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype( typeof( Belsavel.Game.AppTimerComponentMessage ), message.GetType() );
            }
            long cooldown = message.cooldown;
            ProtoBuf.ProtoWriter.WriteFieldHeader( 1, ProtoBuf.WireType.Variant, writer );
            ProtoBuf.ProtoWriter.WriteInt64( cooldown, writer );
            long timeout = message.timeout;
            ProtoBuf.ProtoWriter.WriteFieldHeader( 2, ProtoBuf.WireType.Variant, writer );
            ProtoBuf.ProtoWriter.WriteInt64( timeout, writer );
            long startTime = message.startTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader( 3, ProtoBuf.WireType.Variant, writer );
            ProtoBuf.ProtoWriter.WriteInt64( startTime, writer );
            bool started = message.started;
            ProtoBuf.ProtoWriter.WriteFieldHeader( 4, ProtoBuf.WireType.Variant, writer );
            ProtoBuf.ProtoWriter.WriteBoolean( started, writer );
        }
        /// <summary>
        /// Reads the four timer fields by number and skips any others. As in the other Read
        /// methods, a null message is replaced by a new instance on the first field or at the end.
        /// </summary>
        private static Belsavel.Game.AppTimerComponentMessage Read( Belsavel.Game.AppTimerComponentMessage message, ProtoBuf.ProtoReader reader )
        {
            int field;
            while( 0 < ( field = reader.ReadFieldHeader() ) )
            {
                switch( field )
                {
                    case 1:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimerComponentMessage created = new global::Belsavel.Game.AppTimerComponentMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        // The varint is read back as a 64-bit value, matching the WriteInt64 on
                        // the writing side; reading it with a 32-bit call would not give the same
                        // number.
                        long value = reader.ReadInt64();
                        message.cooldown = value;
                        break;
                    }
                    case 2:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimerComponentMessage created = new global::Belsavel.Game.AppTimerComponentMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        long value = reader.ReadInt64();
                        message.timeout = value;
                        break;
                    }
                    case 3:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimerComponentMessage created = new global::Belsavel.Game.AppTimerComponentMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        long value = reader.ReadInt64();
                        message.startTime = value;
                        break;
                    }
                    case 4:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimerComponentMessage created = new global::Belsavel.Game.AppTimerComponentMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        // ReadBoolean reads the varint that WriteBoolean produced for field 4.
                        bool value = reader.ReadBoolean();
                        message.started = value;
                        break;
                    }
                    default:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppTimerComponentMessage created = new global::Belsavel.Game.AppTimerComponentMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        reader.SkipField();
                        break;
                    }
                }
            }
            if( null == message )
            {
                global::Belsavel.Game.AppTimerComponentMessage created = new global::Belsavel.Game.AppTimerComponentMessage();
                ProtoBuf.ProtoReader.NoteObject( created, reader );
                message = created;
            }
            return message;
        }
        /// <summary>
        /// Writes the nested base user info under field 1, the 64-bit lastFastSimulationTime under
        /// field 2 and the nested city hall info under field 3. The two nested members are omitted
        /// when null.
        /// </summary>
        private static void Write( Belsavel.Game.AppUserInfoMessage message, ProtoBuf.ProtoWriter writer )
        {
            if( message.GetType() != typeof( Belsavel.Game.AppUserInfoMessage ) )
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype( typeof( Belsavel.Game.AppUserInfoMessage ), message.GetType() );
            }
            if( null != message._baseUserInfoMessage )
            {
                global::Belsavel.Core.GameContext.UserInfoMessage baseUserInfo = message._baseUserInfoMessage;
                ProtoBuf.ProtoWriter.WriteFieldHeader( 1, ProtoBuf.WireType.String, writer );
                ProtoBuf.SubItemToken baseToken = ProtoBuf.ProtoWriter.StartSubItem( baseUserInfo, writer );
                Write( baseUserInfo, writer );
                ProtoBuf.ProtoWriter.EndSubItem( baseToken, writer );
            }
            // This long is always written, including when it is 0, and it is read back with
            // ReadInt64 in case 2 of Read.
            long lastFastSimulationTime = message.lastFastSimulationTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader( 2, ProtoBuf.WireType.Variant, writer );
            ProtoBuf.ProtoWriter.WriteInt64( lastFastSimulationTime, writer );
            if( null != message.userGlobalCityHallInfo )
            {
                global::Belsavel.Game.UserGlobalCityHallInfoMessage cityHallInfo = message.userGlobalCityHallInfo;
                ProtoBuf.ProtoWriter.WriteFieldHeader( 3, ProtoBuf.WireType.String, writer );
                ProtoBuf.SubItemToken cityHallToken = ProtoBuf.ProtoWriter.StartSubItem( cityHallInfo, writer );
                Write( cityHallInfo, writer );
                ProtoBuf.ProtoWriter.EndSubItem( cityHallToken, writer );
            }
        }
        /// <summary>
        /// Reads the three user-info fields, handing each nested message to the Read overload for
        /// its type within its own sub-item boundary.
        /// </summary>
        private static Belsavel.Game.AppUserInfoMessage Read( Belsavel.Game.AppUserInfoMessage message, ProtoBuf.ProtoReader reader )
        {
            int field;
            while( 0 < ( field = reader.ReadFieldHeader() ) )
            {
                switch( field )
                {
                    case 1:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppUserInfoMessage created = new global::Belsavel.Game.AppUserInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        // The existing base user info is passed in so that the nested Read can
                        // update it in place. The property is reassigned only when the call
                        // returns a non-null value.
                        global::Belsavel.Core.GameContext.UserInfoMessage existing = message._baseUserInfoMessage;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem( reader );
                        global::Belsavel.Core.GameContext.UserInfoMessage baseUserInfo = Read( existing, reader );
                        ProtoBuf.ProtoReader.EndSubItem( token, reader );
                        if( null != baseUserInfo )
                        {
                            message._baseUserInfoMessage = baseUserInfo;
                        }
                        break;
                    }
                    case 2:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppUserInfoMessage created = new global::Belsavel.Game.AppUserInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        long value = reader.ReadInt64();
                        message.lastFastSimulationTime = value;
                        break;
                    }
                    case 3:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppUserInfoMessage created = new global::Belsavel.Game.AppUserInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        // The city hall info is handled like field 1: the current value is passed
                        // in, and the property changes only on a non-null result.
                        global::Belsavel.Game.UserGlobalCityHallInfoMessage existing = message.userGlobalCityHallInfo;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem( reader );
                        global::Belsavel.Game.UserGlobalCityHallInfoMessage cityHallInfo = Read( existing, reader );
                        ProtoBuf.ProtoReader.EndSubItem( token, reader );
                        if( null != cityHallInfo )
                        {
                            message.userGlobalCityHallInfo = cityHallInfo;
                        }
                        break;
                    }
                    default:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.AppUserInfoMessage created = new global::Belsavel.Game.AppUserInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        reader.SkipField();
                        break;
                    }
                }
            }
            if( null == message )
            {
                global::Belsavel.Game.AppUserInfoMessage created = new global::Belsavel.Game.AppUserInfoMessage();
                ProtoBuf.ProtoReader.NoteObject( created, reader );
                message = created;
            }
            return message;
        }
        /// <summary>
        /// Writes each non-null entry of the data array as a field-1 sub-item. Null entries are
        /// skipped, so an array holding a, null and b is written as two records and reads back as a
        /// two-element array.
        /// </summary>
        private static void Write( Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage message, ProtoBuf.ProtoWriter writer )
        {
            if( message.GetType() != typeof( Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage ) )
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype( typeof( Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage ), message.GetType() );
            }
            // A null array writes nothing, and so does an empty one.
            if( null != message.data )
            {
                foreach( Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage info in message.data )
                {
                    if( null == info )
                    {
                        continue;
                    }
                    ProtoBuf.ProtoWriter.WriteFieldHeader( 1, ProtoBuf.WireType.String, writer );
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem( info, writer );
                    Write( info, writer );
                    ProtoBuf.ProtoWriter.EndSubItem( token, writer );
                }
            }
        }
        /// <summary>
        /// Reads field-1 records into the data array, appending them to any entries the array
        /// already holds. Other fields are skipped.
        /// </summary>
        private static Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage Read( Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage message, ProtoBuf.ProtoReader reader )
        {
            int field;
            while( 0 < ( field = reader.ReadFieldHeader() ) )
            {
                switch( field )
                {
                    case 1:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage created = new global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        // Unlike the List-typed members above, data is an array and cannot grow.
                        // The new entries are gathered in a temporary list, and the property then
                        // receives a new array holding the old entries followed by the new ones.
                        global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage[] existing = message.data;
                        global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage[] combined;
                        global::System.Collections.Generic.List<global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage> items = new global::System.Collections.Generic.List<global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage>();
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            global::System.Collections.Generic.List<global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage> target = items;
                            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem( reader );
                            // Each array element is read into a fresh object inside its own
                            // sub-item, just as the list elements are.
                            global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage item = Read( (global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage)null, reader );
                            ProtoBuf.ProtoReader.EndSubItem( token, reader );
                            target.Add( item );
                        } while( reader.TryReadFieldHeader( fieldNumber ) );
                        int length;
                        // A null existing array counts as length 0, so only the newly read items
                        // end up in the result.
                        if( null == existing )
                        {
                            length = 0;
                        }
                        else
                        {
                            length = existing.Length;
                        }
                        int existingCount = length;
                        // Worked example: an existing length of 2 and 3 items read give a
                        // 5-element array, with the old entries at indices 0 to 1 and the new ones
                        // at 2 to 4.
                        combined = new global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage[existingCount + items.Count];
                        // The copy of old entries is skipped when there are none, which also
                        // covers existing being null, since length was set to 0 in that case.
                        if( 0 != existingCount )
                        {
                            existing.CopyTo( combined, 0 );
                        }
                        // The new items always start at index existingCount, directly after the
                        // preserved entries, so their order matches the order on the wire.
                        items.CopyTo( combined, existingCount );
                        if( null != combined )
                        {
                            message.data = combined;
                        }
                        break;
                    }
                    default:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage created = new global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        reader.SkipField();
                        break;
                    }
                }
            }
            if( null == message )
            {
                global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage created = new global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage();
                ProtoBuf.ProtoReader.NoteObject( created, reader );
                message = created;
            }
            return message;
        }
        /// <summary>
        /// Writes the four int32 members as varints under fields 1 to 4, all unconditionally. A
        /// record whose values are all zero still takes eight bytes inside its sub-item.
        /// </summary>
        private static void Write( Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage message, ProtoBuf.ProtoWriter writer )
        {
            if( message.GetType() != typeof( Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage ) )
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype( typeof( Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage ), message.GetType() );
            }
            // WriteInt32 uses plain varint encoding, not zigzag, so a negative id or category is
            // sign-extended and takes ten bytes, while small non-negative values take one byte.
            int itemId = message.ItemId;
            ProtoBuf.ProtoWriter.WriteFieldHeader( 1, ProtoBuf.WireType.Variant, writer );
            ProtoBuf.ProtoWriter.WriteInt32( itemId, writer );
            int secondaryItemId = message.SecondaryItemId;
            ProtoBuf.ProtoWriter.WriteFieldHeader( 2, ProtoBuf.WireType.Variant, writer );
            ProtoBuf.ProtoWriter.WriteInt32( secondaryItemId, writer );
            int category = message.Category;
            ProtoBuf.ProtoWriter.WriteFieldHeader( 3, ProtoBuf.WireType.Variant, writer );
            ProtoBuf.ProtoWriter.WriteInt32( category, writer );
            int subCategory = message.SubCategory;
            ProtoBuf.ProtoWriter.WriteFieldHeader( 4, ProtoBuf.WireType.Variant, writer );
            ProtoBuf.ProtoWriter.WriteInt32( subCategory, writer );
        }
        /// <summary>
        /// Reads the four int32 fields by number into message, creating the instance on the first
        /// field or at the end, and skips any field number other than 1 to 4.
        /// </summary>
        private static Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage Read( Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage message, ProtoBuf.ProtoReader reader )
        {
            int field;
            while( 0 < ( field = reader.ReadFieldHeader() ) )
            {
                switch( field )
                {
                    case 1:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage created = new global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        // ReadInt32 matches the WriteInt32 used for the same field number, and
                        // each value is written straight into its property without any range
                        // check.
                        int value = reader.ReadInt32();
                        message.ItemId = value;
                        break;
                    }
                    case 2:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage created = new global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        int value = reader.ReadInt32();
                        message.SecondaryItemId = value;
                        break;
                    }
                    case 3:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage created = new global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        int value = reader.ReadInt32();
                        message.Category = value;
                        break;
                    }
                    case 4:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage created = new global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        int value = reader.ReadInt32();
                        message.SubCategory = value;
                        break;
                    }
                    default:
                    {
                        if( null == message )
                        {
                            global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage created = new global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage();
                            ProtoBuf.ProtoReader.NoteObject( created, reader );
                            message = created;
                        }
                        // Unknown fields are skipped here as in the other Read methods, so a
                        // record carrying extra fields still reads its four known values.
                        reader.SkipField();
                        break;
                    }
                }
            }
            if( null == message )
            {
                global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage created = new global::Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage();
                ProtoBuf.ProtoReader.NoteObject( created, reader );
                message = created;
            }
            return message;
        }
    }
}
