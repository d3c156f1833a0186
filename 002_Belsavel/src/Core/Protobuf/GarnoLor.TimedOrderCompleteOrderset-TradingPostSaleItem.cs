namespace Belsavel.Core.Protobuf
{
    using System;
    using ProtoBuf;
    using ProtoBuf.Meta;
    
    
    public sealed partial class GarnoLor : TypeModel
    {
        
        private static void Write(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage a, ProtoBuf.ProtoWriter b)
        {
            if ((object.ReferenceEquals(a.GetType(), typeof(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage)) == false))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage), a.GetType());
            }
            Belsavel.Core.ChangeEvents.ChangeEventMessage local = a.ChangeEventMessage;
            SubItemToken token;
            if ((local != null))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                token = ProtoWriter.StartSubItem(local, b);
                Write(local, b);
                ProtoWriter.EndSubItem(token, b);
            }
            IntToIntDictionaryMessage local0 = a.lootDropIds;
            if ((local0 != null))
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
                token = ProtoWriter.StartSubItem(local0, b);
                Write(local0, b);
                ProtoWriter.EndSubItem(token, b);
            }
            string local1 = a.hash;
            if ((local1 != null))
            {
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
                ProtoWriter.WriteString(local1, b);
            }
        }
        
        private static global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage a, ProtoBuf.ProtoReader b)
        {
            for (int num = b.ReadFieldHeader(); (num > 0); num = b.ReadFieldHeader())
            {
                switch (num)
                {
                    case 1:
                        if ((a == null))
                        {
                            global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage instance = new global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local = a.ChangeEventMessage;
                        SubItemToken token = ProtoReader.StartSubItem(b);
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local0 = Read(local, b);
                        ProtoReader.EndSubItem(token, b);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage local2 = local0;
                        if ((local2 != null))
                        {
                            a.ChangeEventMessage = local2;
                        }
                        continue;
                    case 2:
                        if ((a == null))
                        {
                            global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage instance0 = new global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage();
                            ProtoReader.NoteObject(instance0, b);
                            a = instance0;
                        }
                        IntToIntDictionaryMessage local3 = a.lootDropIds;
                        token = ProtoReader.StartSubItem(b);
                        IntToIntDictionaryMessage local4 = Read(local3, b);
                        ProtoReader.EndSubItem(token, b);
                        IntToIntDictionaryMessage local5 = local4;
                        if ((local5 != null))
                        {
                            a.lootDropIds = local5;
                        }
                        continue;
                    case 3:
                        if ((a == null))
                        {
                            global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage instance1 = new global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage();
                            ProtoReader.NoteObject(instance1, b);
                            a = instance1;
                        }
                        string local6 = b.ReadString();
                        if ((local6 != null))
                        {
                            a.hash = local6;
                        }
                        continue;
                }
                if ((a == null))
                {
                    global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage instance2 = new global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage();
                    ProtoReader.NoteObject(instance2, b);
                    a = instance2;
                }
                b.SkipField();
            }
            if ((a == null))
            {
                global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage instance3 = new global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage();
                ProtoReader.NoteObject(instance3, b);
                a = instance3;
            }
            return a;
        }
        
        private static void Write(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage a, ProtoBuf.ProtoWriter b)
        {
            if ((object.ReferenceEquals(a.GetType(), typeof(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage)) == false))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage), a.GetType());
            }
            Belsavel.Core.ChangeEvents.ChangeEventMessage local = a.ChangeEventMessage;
            if ((local != null))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                SubItemToken token = ProtoWriter.StartSubItem(local, b);
                Write(local, b);
                ProtoWriter.EndSubItem(token, b);
            }
            int local0 = a.favorAmount;
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
            ProtoWriter.WriteInt32(local0, b);
        }
        
        private static global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage a, ProtoBuf.ProtoReader b)
        {
            for (int num = b.ReadFieldHeader(); (num > 0); num = b.ReadFieldHeader())
            {
                switch (num)
                {
                    case 1:
                        if ((a == null))
                        {
                            ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage));
                            a = null;
                        }
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local = a.ChangeEventMessage;
                        SubItemToken token = ProtoReader.StartSubItem(b);
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local0 = Read(local, b);
                        ProtoReader.EndSubItem(token, b);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage local2 = local0;
                        if ((local2 != null))
                        {
                            a.ChangeEventMessage = local2;
                        }
                        continue;
                    case 2:
                        if ((a == null))
                        {
                            ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage));
                            a = null;
                        }
                        int local3 = b.ReadInt32();
                        a.favorAmount = local3;
                        continue;
                }
                if ((a == null))
                {
                    ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage));
                    a = null;
                }
                b.SkipField();
            }
            if ((a == null))
            {
                ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage));
                a = null;
            }
            return a;
        }
        
        private static void Write(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage a, ProtoBuf.ProtoWriter b)
        {
            if ((object.ReferenceEquals(a.GetType(), typeof(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage)) == false))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage), a.GetType());
            }
            Belsavel.Core.ChangeEvents.ChangeEventMessage local = a.ChangeEventMessage;
            if ((local != null))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                SubItemToken token = ProtoWriter.StartSubItem(local, b);
                Write(local, b);
                ProtoWriter.EndSubItem(token, b);
            }
            int local0 = a.favorAmount;
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
            ProtoWriter.WriteInt32(local0, b);
            int local1 = a.index;
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
            ProtoWriter.WriteInt32(local1, b);
        }
        
        private static global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage a, ProtoBuf.ProtoReader b)
        {
            for (int num = b.ReadFieldHeader(); (num > 0); num = b.ReadFieldHeader())
            {
                switch (num)
                {
                    case 1:
                        if ((a == null))
                        {
                            ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage));
                            a = null;
                        }
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local = a.ChangeEventMessage;
                        SubItemToken token = ProtoReader.StartSubItem(b);
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local0 = Read(local, b);
                        ProtoReader.EndSubItem(token, b);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage local2 = local0;
                        if ((local2 != null))
                        {
                            a.ChangeEventMessage = local2;
                        }
                        continue;
                    case 2:
                        if ((a == null))
                        {
                            ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage));
                            a = null;
                        }
                        int local3 = b.ReadInt32();
                        a.favorAmount = local3;
                        continue;
                    case 3:
                        if ((a == null))
                        {
                            ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage));
                            a = null;
                        }
                        int local4 = b.ReadInt32();
                        a.index = local4;
                        continue;
                }
                if ((a == null))
                {
                    ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage));
                    a = null;
                }
                b.SkipField();
            }
            if ((a == null))
            {
                ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage));
                a = null;
            }
            return a;
        }
        
        private static void Write(global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage a, ProtoBuf.ProtoWriter b)
        {
            if ((object.ReferenceEquals(a.GetType(), typeof(global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage)) == false))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage), a.GetType());
            }
            Belsavel.Core.ChangeEvents.ChangeEventMessage local = a.ChangeEventMessage;
            if ((local != null))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                SubItemToken token = ProtoWriter.StartSubItem(local, b);
                Write(local, b);
                ProtoWriter.EndSubItem(token, b);
            }
        }
        
        private static global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage a, ProtoBuf.ProtoReader b)
        {
            for (int num = b.ReadFieldHeader(); (num > 0); num = b.ReadFieldHeader())
            {
                switch (num)
                {
                    case 1:
                        if ((a == null))
                        {
                            global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage instance = new global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local = a.ChangeEventMessage;
                        SubItemToken token = ProtoReader.StartSubItem(b);
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local0 = Read(local, b);
                        ProtoReader.EndSubItem(token, b);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage local2 = local0;
                        if ((local2 != null))
                        {
                            a.ChangeEventMessage = local2;
                        }
                        continue;
                }
                if ((a == null))
                {
                    global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage instance0 = new global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage();
                    ProtoReader.NoteObject(instance0, b);
                    a = instance0;
                }
                b.SkipField();
            }
            if ((a == null))
            {
                global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage instance1 = new global::Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage();
                ProtoReader.NoteObject(instance1, b);
                a = instance1;
            }
            return a;
        }
        
        private static void Write(global::Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage a, ProtoBuf.ProtoWriter b)
        {
            if ((object.ReferenceEquals(a.GetType(), typeof(global::Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage)) == false))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage), a.GetType());
            }
            Belsavel.Core.API.RequestMessage local = a.RequestMessage;
            if ((local != null))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                SubItemToken token = ProtoWriter.StartSubItem(local, b);
                Write(local, b);
                ProtoWriter.EndSubItem(token, b);
            }
            bool local0 = a.forceRefresh;
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
            ProtoWriter.WriteBoolean(local0, b);
            long local1 = a.refreshStartTime;
            ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
            ProtoWriter.WriteInt64(local1, b);
        }
        
        private static global::Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage Read(global::Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage a, ProtoBuf.ProtoReader b)
        {
            for (int num = b.ReadFieldHeader(); (num > 0); num = b.ReadFieldHeader())
            {
                switch (num)
                {
                    case 1:
                        if ((a == null))
                        {
                            ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage));
                            a = null;
                        }
                        Belsavel.Core.API.RequestMessage local = a.RequestMessage;
                        SubItemToken token = ProtoReader.StartSubItem(b);
                        Belsavel.Core.API.RequestMessage local0 = Read(local, b);
                        ProtoReader.EndSubItem(token, b);
                        global::Belsavel.Core.API.RequestMessage local2 = local0;
                        if ((local2 != null))
                        {
                            a.RequestMessage = local2;
                        }
                        continue;
                    case 2:
                        if ((a == null))
                        {
                            ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage));
                            a = null;
                        }
                        bool local3 = b.ReadBoolean();
                        a.forceRefresh = local3;
                        continue;
                    case 3:
                        if ((a == null))
                        {
                            ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage));
                            a = null;
                        }
                        long local4 = b.ReadInt64();
                        a.refreshStartTime = local4;
                        continue;
                }
                if ((a == null))
                {
                    ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage));
                    a = null;
                }
                b.SkipField();
            }
            if ((a == null))
            {
                ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage));
                a = null;
            }
            return a;
        }
        
        private static void Write(global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage a, ProtoBuf.ProtoWriter b)
        {
            if ((object.ReferenceEquals(a.GetType(), typeof(global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage)) == false))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage), a.GetType());
            }
            Belsavel.Core.ChangeEvents.ChangeEventMessage local = a.ChangeEventMessage;
            if ((local != null))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                SubItemToken token = ProtoWriter.StartSubItem(local, b);
                Write(local, b);
                ProtoWriter.EndSubItem(token, b);
            }
            int local0 = a.favorAmount;
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
            ProtoWriter.WriteInt32(local0, b);
        }
        
        private static global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage a, ProtoBuf.ProtoReader b)
        {
            for (int num = b.ReadFieldHeader(); (num > 0); num = b.ReadFieldHeader())
            {
                switch (num)
                {
                    case 1:
                        if ((a == null))
                        {
                            global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage instance = new global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local = a.ChangeEventMessage;
                        SubItemToken token = ProtoReader.StartSubItem(b);
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local0 = Read(local, b);
                        ProtoReader.EndSubItem(token, b);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage local2 = local0;
                        if ((local2 != null))
                        {
                            a.ChangeEventMessage = local2;
                        }
                        continue;
                    case 2:
                        if ((a == null))
                        {
                            global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage instance0 = new global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage();
                            ProtoReader.NoteObject(instance0, b);
                            a = instance0;
                        }
                        int local3 = b.ReadInt32();
                        a.favorAmount = local3;
                        continue;
                }
                if ((a == null))
                {
                    global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage instance1 = new global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage();
                    ProtoReader.NoteObject(instance1, b);
                    a = instance1;
                }
                b.SkipField();
            }
            if ((a == null))
            {
                global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage instance2 = new global::Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage();
                ProtoReader.NoteObject(instance2, b);
                a = instance2;
            }
            return a;
        }
        
        private static void Write(global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage a, ProtoBuf.ProtoWriter b)
        {
            if ((object.ReferenceEquals(a.GetType(), typeof(global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage)) == false))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage), a.GetType());
            }
            Belsavel.Core.ChangeEvents.ChangeEventMessage local = a.ChangeEventMessage;
            if ((local != null))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                SubItemToken token = ProtoWriter.StartSubItem(local, b);
                Write(local, b);
                ProtoWriter.EndSubItem(token, b);
            }
        }
        
        private static global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage Read(global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage a, ProtoBuf.ProtoReader b)
        {
            for (int num = b.ReadFieldHeader(); (num > 0); num = b.ReadFieldHeader())
            {
                switch (num)
                {
                    case 1:
                        if ((a == null))
                        {
                            global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage instance = new global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local = a.ChangeEventMessage;
                        SubItemToken token = ProtoReader.StartSubItem(b);
                        Belsavel.Core.ChangeEvents.ChangeEventMessage local0 = Read(local, b);
                        ProtoReader.EndSubItem(token, b);
                        global::Belsavel.Core.ChangeEvents.ChangeEventMessage local2 = local0;
                        if ((local2 != null))
                        {
                            a.ChangeEventMessage = local2;
                        }
                        continue;
                }
                if ((a == null))
                {
                    global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage instance0 = new global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage();
                    ProtoReader.NoteObject(instance0, b);
                    a = instance0;
                }
                b.SkipField();
            }
            if ((a == null))
            {
                global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage instance1 = new global::Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage();
                ProtoReader.NoteObject(instance1, b);
                a = instance1;
            }
            return a;
        }
        
        private static void Write(global::Belsavel.Game.Trade.TradingPostMessage a, ProtoBuf.ProtoWriter b)
        {
            if ((object.ReferenceEquals(a.GetType(), typeof(global::Belsavel.Game.Trade.TradingPostMessage)) == false))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.Trade.TradingPostMessage), a.GetType());
            }
            System.Collections.Generic.List<Belsavel.Game.Trade.TradingPostSaleItemMessage> local = a.saleItems;
            if ((local != null))
            {
                System.Collections.Generic.List<Belsavel.Game.Trade.TradingPostSaleItemMessage> local0 = local;
                int num = local0.Count;
                for (int i = 0; (i < num); i = (i + 1))
                {
                    Belsavel.Game.Trade.TradingPostSaleItemMessage local1 = local0[i];
                    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                    SubItemToken token1 = ProtoWriter.StartSubItem(local1, b);
                    Write(local1, b);
                    ProtoWriter.EndSubItem(token1, b);
                }
            }
            long local2 = a.creationTime;
            ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
            ProtoWriter.WriteInt64(local2, b);
            string local3 = a.digest;
            if ((local3 != null))
            {
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
                ProtoWriter.WriteString(local3, b);
            }
        }
        
        private static global::Belsavel.Game.Trade.TradingPostMessage Read(global::Belsavel.Game.Trade.TradingPostMessage a, ProtoBuf.ProtoReader b)
        {
            for (int num = b.ReadFieldHeader(); (num > 0); num = b.ReadFieldHeader())
            {
                switch (num)
                {
                    case 1:
                        if ((a == null))
                        {
                            global::Belsavel.Game.Trade.TradingPostMessage instance = new global::Belsavel.Game.Trade.TradingPostMessage();
                            ProtoReader.NoteObject(instance, b);
                            a = instance;
                        }
                        System.Collections.Generic.List<Belsavel.Game.Trade.TradingPostSaleItemMessage> local = a.saleItems;
                        System.Collections.Generic.List<Belsavel.Game.Trade.TradingPostSaleItemMessage> local0 = local;
                        if ((local == null))
                        {
                            local = new System.Collections.Generic.List<Belsavel.Game.Trade.TradingPostSaleItemMessage>();
                        }
                        int local1 = b.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<Belsavel.Game.Trade.TradingPostSaleItemMessage> next = local;
                            SubItemToken token = ProtoReader.StartSubItem(b);
                            Belsavel.Game.Trade.TradingPostSaleItemMessage nextMessage = Read(default(Belsavel.Game.Trade.TradingPostSaleItemMessage), b);
                            ProtoReader.EndSubItem(token, b);
                            next.Add(nextMessage);
                        }
                        while (b.TryReadFieldHeader(local1));
                        global::System.Collections.Generic.List<Belsavel.Game.Trade.TradingPostSaleItemMessage> local3 = ((local0 != local)
                                    ? local
                                    : null);
                        if ((local3 != null))
                        {
                            a.saleItems = local3;
                        }
                        continue;
                    case 2:
                        if ((a == null))
                        {
                            global::Belsavel.Game.Trade.TradingPostMessage instance0 = new global::Belsavel.Game.Trade.TradingPostMessage();
                            ProtoReader.NoteObject(instance0, b);
                            a = instance0;
                        }
                        long local4 = b.ReadInt64();
                        a.creationTime = local4;
                        continue;
                    case 3:
                        if ((a == null))
                        {
                            global::Belsavel.Game.Trade.TradingPostMessage instance1 = new global::Belsavel.Game.Trade.TradingPostMessage();
                            ProtoReader.NoteObject(instance1, b);
                            a = instance1;
                        }
                        string local5 = b.ReadString();
                        if ((local5 != null))
                        {
                            a.digest = local5;
                        }
                        continue;
                }
                if ((a == null))
                {
                    global::Belsavel.Game.Trade.TradingPostMessage instance2 = new global::Belsavel.Game.Trade.TradingPostMessage();
                    ProtoReader.NoteObject(instance2, b);
                    a = instance2;
                }
                b.SkipField();
            }
            if ((a == null))
            {
                global::Belsavel.Game.Trade.TradingPostMessage instance3 = new global::Belsavel.Game.Trade.TradingPostMessage();
                ProtoReader.NoteObject(instance3, b);
                a = instance3;
            }
            return a;
        }
        
        private static void Write(global::Belsavel.Game.Trade.TradingPostSaleItemMessage a, ProtoBuf.ProtoWriter b)
        {
            if ((object.ReferenceEquals(a.GetType(), typeof(global::Belsavel.Game.Trade.TradingPostSaleItemMessage)) == false))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Game.Trade.TradingPostSaleItemMessage), a.GetType());
            }
            Belsavel.Game.Trade.SaleItemMessage local = a.saleItem;
            if ((local != null))
            {
                ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
                SubItemToken token = ProtoWriter.StartSubItem(local, b);
                Write(local, b);
                ProtoWriter.EndSubItem(token, b);
            }
            string local0 = a.sellerFbuid;
            if ((local0 != null))
            {
                ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
                ProtoWriter.WriteString(local0, b);
            }
            string local1 = a.sellerName;
            if ((local1 != null))
            {
                ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
                ProtoWriter.WriteString(local1, b);
            }
            string local2 = a.sellerAvatar;
            if ((local2 != null))
            {
                ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, b);
                ProtoWriter.WriteString(local2, b);
            }
            int local3 = a.tradingPostSlotIndex;
            ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, b);
            ProtoWriter.WriteInt32(local3, b);
        }
    }
}
