/*
 * Reads and writes several key/value dictionary messages in protobuf form, each held as two
 * parallel arrays: keys in field 1 and values in field 2. The asset meta-info dictionary has
 * string keys and is only read here; the others have int keys. Each Write calls the instance's
 * pre-serialize hook, rejects subclasses, then emits every key followed by every non-null value.
 * Each Read loops over field headers, gathers consecutive entries of one field into a new array,
 * skips unknown fields and calls the post-deserialize hook last. Values are either nested
 * messages, handed to the Write or Read overload for their type inside a length-prefixed sub-item,
 * or plain objects stored together with their type information.
 */
namespace Belsavel.Core.Protobuf
{
  using global::System;
  using global::System.ComponentModel;
  using global::System.Collections.Generic;
  using global::System.Runtime.Serialization;
  using global::ProtoBuf;


  public sealed partial class GarnoLor : global::ProtoBuf.Meta.TypeModel
  {

    // AssetMetaInfoDictionaryMessage

    private static global::Belsavel.Core.AssetMetaInfoDictionaryMessage Read(global::Belsavel.Core.AssetMetaInfoDictionaryMessage instance, ProtoReader reader)
    {
      // Fields are read until ReadFieldHeader returns 0, which marks the end of the current
      // message or sub-item. The instance argument may be null, as the nested calls in this class
      // pass it. The object is then created when the first field is seen, or after the loop if
      // there were no fields, so the caller always gets a non-null result.
      int tag;
      while((tag = reader.ReadFieldHeader()) > 0)
      {
        switch(tag)
        {
          case 1:
          // The new object is registered with the reader through NoteObject before any of its
          // fields are read, so the reader knows it from the moment it exists. The same guard is
          // repeated in every branch because any field number may arrive first.
          if(instance == null) { global::Belsavel.Core.AssetMetaInfoDictionaryMessage newinstance = new global::Belsavel.Core.AssetMetaInfoDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          {
            List<string> list = new List<string>();
            // TryReadFieldHeader consumes the next header only when it carries this same field
            // number, so the loop collects one unbroken run of field 1 entries. For example,
            // headers 1, 1, 1, 2 give three keys and leave the 2 for the outer loop. Strings have
            // no packed form, so there is no length-delimited branch here, unlike the int keys
            // below.
            int fieldNumber = reader.FieldNumber;
            do
            {
              list.Add(reader.ReadString());
            }
            while(reader.TryReadFieldHeader(fieldNumber));
            string[] newValue = list.ToArray();
            // The assignment replaces any earlier array rather than appending to it. If field 1
            // entries were split into two runs by another field, only the later run is kept.
            instance.keys = newValue;
          }
          break;
          case 2:
          if(instance == null) { global::Belsavel.Core.AssetMetaInfoDictionaryMessage newinstance = new global::Belsavel.Core.AssetMetaInfoDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          {
            List<global::Belsavel.Core.AssetMetaInfoMessage> list = new List<global::Belsavel.Core.AssetMetaInfoMessage>();
            int fieldNumber = reader.FieldNumber;
            do
            {
              // Each value is a length-prefixed sub-item. StartSubItem limits the reader to that
              // length so the nested Read stops at the item's end, and EndSubItem returns to the
              // outer message. The null cast selects the AssetMetaInfoMessage overload and makes
              // it build a fresh object.
              SubItemToken token = ProtoReader.StartSubItem(reader);
              global::Belsavel.Core.AssetMetaInfoMessage item = Read((global::Belsavel.Core.AssetMetaInfoMessage)null, reader);
              ProtoReader.EndSubItem(token, reader);
              list.Add(item);
            }
            while(reader.TryReadFieldHeader(fieldNumber));
            global::Belsavel.Core.AssetMetaInfoMessage[] newValue = list.ToArray();
            instance.values = newValue;
          }
          break;
          default:
          if(instance == null) { global::Belsavel.Core.AssetMetaInfoDictionaryMessage newinstance = new global::Belsavel.Core.AssetMetaInfoDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          // Unknown field numbers are skipped instead of raising an error, so data that carries
          // extra fields still loads.
          reader.SkipField();
          break;
        }
      }
      if(instance == null) { global::Belsavel.Core.AssetMetaInfoDictionaryMessage newinstance = new global::Belsavel.Core.AssetMetaInfoDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
      // The hook runs only after every field has been read, and also for an empty message, so it
      // sees the final arrays. A field that never appeared leaves its array as the constructor set
      // it.
      instance.AfterProtobufDeserialize();
      return instance;
    }


    // BundlePacksDictionaryMessage

    private static void Write(global::Belsavel.BundlePacks.BundlePacksDictionaryMessage instance, ProtoWriter writer)
    {
      // The hook runs before the type check and before any bytes are written, so it can prepare
      // keys and values. It still runs when the check below then throws.
      instance.BeforeProtbufSerialize();
      // The comparison is for the exact runtime type, so an instance of a derived class is
      // rejected instead of being written as its base type.
      if(instance.GetType() != typeof(global::Belsavel.BundlePacks.BundlePacksDictionaryMessage))
      {
        ThrowUnexpectedSubtype(typeof(global::Belsavel.BundlePacks.BundlePacksDictionaryMessage), instance.GetType());
      }
      int[] keys = instance.keys;
      // All keys are written first, each under its own field 1 header as an unpacked varint, which
      // is the form the Read below handles in its non-packed branch. A null or empty array writes
      // nothing. Example: keys [3, 8] become header 1, 3, header 1, 8.
      if(keys != null) for(int i = 0; i < keys.Length; i++)
      {
        int found = keys[i];
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        ProtoWriter.WriteInt32(found, writer);
      }
      global::Belsavel.BundlePacks.BundlePackMessage[] values = instance.values;
      if(values != null) for(int i = 0; i < values.Length; i++)
      {
        global::Belsavel.BundlePacks.BundlePackMessage found = values[i];
        // A null value writes nothing and leaves no placeholder, so the values array read back
        // holds only the non-null entries. Example: keys [1, 2, 3] with values [a, null, c] read
        // back as keys [1, 2, 3] and values [a, c].
        if(found != null)
        {
          ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
          // The String wire type needs a length prefix. StartSubItem reserves room for it, the
          // recursive call picks the BundlePackMessage overload of Write, and EndSubItem fills in
          // the length once the nested bytes are known.
          SubItemToken token = ProtoWriter.StartSubItem(found, writer);
          Write(found, writer);
          ProtoWriter.EndSubItem(token, writer);
        }
      }
      
    }

    /// <summary>
    /// Reads the layout that Write above produces and also accepts packed keys. A null instance is
    /// created on the first field or after the loop, and the post-deserialize hook always runs
    /// before the object is returned.
    /// </summary>
    private static global::Belsavel.BundlePacks.BundlePacksDictionaryMessage Read(global::Belsavel.BundlePacks.BundlePacksDictionaryMessage instance, ProtoReader reader)
    {
      int tag;
      while((tag = reader.ReadFieldHeader()) > 0)
      {
        switch(tag)
        {
          case 1:
          if(instance == null) { global::Belsavel.BundlePacks.BundlePacksDictionaryMessage newinstance = new global::Belsavel.BundlePacks.BundlePacksDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          {
            List<int> list = new List<int>();
            // Keys may come packed, as one field 1 entry of the String wire type whose payload is
            // a run of varints. These are read until HasSubValue finds the sub-item used up.
            // Otherwise each key has its own header, which is how Write emits them. Both forms
            // fill the same list.
            if(reader.WireType == global::ProtoBuf.WireType.String)
            {
              SubItemToken token = ProtoReader.StartSubItem(reader);
              while (ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) list.Add(reader.ReadInt32());
              ProtoReader.EndSubItem(token, reader);
            }
            else
            {
              int fieldNumber = reader.FieldNumber;
              do
              {
                list.Add(reader.ReadInt32());
              }
              while(reader.TryReadFieldHeader(fieldNumber));
            }
            int[] newValue = list.ToArray();
            // As with the values, a later run of field 1 replaces the keys taken from an earlier
            // run.
            instance.keys = newValue;
          }
          break;
          case 2:
          if(instance == null) { global::Belsavel.BundlePacks.BundlePacksDictionaryMessage newinstance = new global::Belsavel.BundlePacks.BundlePacksDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          {
            List<global::Belsavel.BundlePacks.BundlePackMessage> list = new List<global::Belsavel.BundlePacks.BundlePackMessage>();
            int fieldNumber = reader.FieldNumber;
            do
            {
              SubItemToken token = ProtoReader.StartSubItem(reader);
              // The null cast selects the BundlePackMessage overload of Read, which creates the
              // item and runs that type's own post-deserialize step before the item is added.
              global::Belsavel.BundlePacks.BundlePackMessage item = Read((global::Belsavel.BundlePacks.BundlePackMessage)null, reader);
              ProtoReader.EndSubItem(token, reader);
              list.Add(item);
            }
            while(reader.TryReadFieldHeader(fieldNumber));
            global::Belsavel.BundlePacks.BundlePackMessage[] newValue = list.ToArray();
            instance.values = newValue;
          }
          break;
          default:
          // Unknown fields are passed over with SkipField, so the loop moves on to the next
          // header.
          if(instance == null) { global::Belsavel.BundlePacks.BundlePacksDictionaryMessage newinstance = new global::Belsavel.BundlePacks.BundlePacksDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          reader.SkipField();
          break;
        }
      }
      if(instance == null) { global::Belsavel.BundlePacks.BundlePacksDictionaryMessage newinstance = new global::Belsavel.BundlePacks.BundlePacksDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
      // The hook sees keys and values exactly as read. Their lengths can differ, for example when
      // null values were skipped on writing.
      instance.AfterProtobufDeserialize();
      return instance;
    }


    // CategorySlotDictionaryMessage

    private static void Write(global::Belsavel.Market.CategorySlotDictionaryMessage instance, ProtoWriter writer)
    {
      // The hook runs first and the exact-type check follows, as in the other writers.
      instance.BeforeProtbufSerialize();
      if(instance.GetType() != typeof(global::Belsavel.Market.CategorySlotDictionaryMessage))
      {
        ThrowUnexpectedSubtype(typeof(global::Belsavel.Market.CategorySlotDictionaryMessage), instance.GetType());
      }
      int[] keys = instance.keys;
      // Keys are written unpacked, one header per int, in array order.
      if(keys != null) for(int i = 0; i < keys.Length; i++)
      {
        int found = keys[i];
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        ProtoWriter.WriteInt32(found, writer);
      }
      // Values are typed only as object, so each one goes through BclHelpers in DynamicType mode,
      // which stores the value's type with its data. This lets the reader rebuild the same type
      // without knowing it in advance. The -1 passed in is the same as on the reading side.
      object[] values = instance.values;
      if(values != null) for(int i = 0; i < values.Length; i++)
      {
        object found = values[i];
        // Null entries are dropped here too, which shifts later values down one index for each
        // null.
        if(found != null)
        {
          ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
          BclHelpers.WriteNetObject(found, writer, -1, BclHelpers.NetObjectOptions.DynamicType);
        }
      }
      
    }

    /// <summary>
    /// Reads a category slot dictionary. Keys come in packed or unpacked form, values come back as
    /// objects of whatever type the stream records, and a null instance is created as needed.
    /// </summary>
    private static global::Belsavel.Market.CategorySlotDictionaryMessage Read(global::Belsavel.Market.CategorySlotDictionaryMessage instance, ProtoReader reader)
    {
      int tag;
      while((tag = reader.ReadFieldHeader()) > 0)
      {
        switch(tag)
        {
          case 1:
          if(instance == null) { global::Belsavel.Market.CategorySlotDictionaryMessage newinstance = new global::Belsavel.Market.CategorySlotDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          {
            List<int> list = new List<int>();
            // The String wire type on an int field means the packed encoding, so a single header
            // can carry many keys.
            if(reader.WireType == global::ProtoBuf.WireType.String)
            {
              SubItemToken token = ProtoReader.StartSubItem(reader);
              while (ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) list.Add(reader.ReadInt32());
              ProtoReader.EndSubItem(token, reader);
            }
            else
            {
              int fieldNumber = reader.FieldNumber;
              do
              {
                list.Add(reader.ReadInt32());
              }
              while(reader.TryReadFieldHeader(fieldNumber));
            }
            int[] newValue = list.ToArray();
            instance.keys = newValue;
          }
          break;
          case 2:
          if(instance == null) { global::Belsavel.Market.CategorySlotDictionaryMessage newinstance = new global::Belsavel.Market.CategorySlotDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          {
            List<object> list = new List<object>();
            int fieldNumber = reader.FieldNumber;
            do
            {
              // A null type and DynamicType make ReadNetObject take the value's type from the
              // stream. The null first argument means no existing value is reused. Callers get
              // each entry back as object and must cast it to the stored type.
              list.Add(BclHelpers.ReadNetObject(null, reader, -1, null, BclHelpers.NetObjectOptions.DynamicType));
            }
            while(reader.TryReadFieldHeader(fieldNumber));
            object[] newValue = list.ToArray();
            instance.values = newValue;
          }
          break;
          default:
          if(instance == null) { global::Belsavel.Market.CategorySlotDictionaryMessage newinstance = new global::Belsavel.Market.CategorySlotDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          // Skipping keeps the reader aligned on the next field header even when a field is not
          // understood.
          reader.SkipField();
          break;
        }
      }
      if(instance == null) { global::Belsavel.Market.CategorySlotDictionaryMessage newinstance = new global::Belsavel.Market.CategorySlotDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
      // This runs after both arrays are set. The keys and values are still two separate arrays
      // matched by index.
      instance.AfterProtobufDeserialize();
      return instance;
    }


    // CoinPackageDictionaryMessage

    private static void Write(global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage instance, ProtoWriter writer)
    {
      // Same pattern as the other dictionaries: the hook runs first, then the exact-type check,
      // then all keys, then every non-null value.
      instance.BeforeProtbufSerialize();
      if(instance.GetType() != typeof(global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage))
      {
        ThrowUnexpectedSubtype(typeof(global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage), instance.GetType());
      }
      int[] keys = instance.keys;
      if(keys != null) for(int i = 0; i < keys.Length; i++)
      {
        int found = keys[i];
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        ProtoWriter.WriteInt32(found, writer);
      }
      object[] values = instance.values;
      // Each non-null value is written with its runtime type recorded, so different entries may
      // hold objects of different types.
      if(values != null) for(int i = 0; i < values.Length; i++)
      {
        object found = values[i];
        if(found != null)
        {
          ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
          BclHelpers.WriteNetObject(found, writer, -1, BclHelpers.NetObjectOptions.DynamicType);
        }
      }
      
    }

    /// <summary>
    /// Reads a coin package dictionary in the same two-field layout. Packed keys are accepted, and
    /// values come back as objects of their recorded types.
    /// </summary>
    private static global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage Read(global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage instance, ProtoReader reader)
    {
      int tag;
      while((tag = reader.ReadFieldHeader()) > 0)
      {
        switch(tag)
        {
          case 1:
          if(instance == null) { global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage newinstance = new global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          {
            List<int> list = new List<int>();
            // Either key encoding yields the same list. For example, a packed payload holding 4
            // and 9 and two separate headers carrying 4 and 9 both give keys [4, 9].
            if(reader.WireType == global::ProtoBuf.WireType.String)
            {
              SubItemToken token = ProtoReader.StartSubItem(reader);
              while (ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) list.Add(reader.ReadInt32());
              ProtoReader.EndSubItem(token, reader);
            }
            else
            {
              int fieldNumber = reader.FieldNumber;
              do
              {
                list.Add(reader.ReadInt32());
              }
              while(reader.TryReadFieldHeader(fieldNumber));
            }
            int[] newValue = list.ToArray();
            instance.keys = newValue;
          }
          break;
          case 2:
          if(instance == null) { global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage newinstance = new global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          {
            List<object> list = new List<object>();
            int fieldNumber = reader.FieldNumber;
            do
            {
              // Each entry is rebuilt from the type information stored with it, so the values
              // array can hold mixed types.
              list.Add(BclHelpers.ReadNetObject(null, reader, -1, null, BclHelpers.NetObjectOptions.DynamicType));
            }
            while(reader.TryReadFieldHeader(fieldNumber));
            object[] newValue = list.ToArray();
            instance.values = newValue;
          }
          break;
          default:
          if(instance == null) { global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage newinstance = new global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          reader.SkipField();
          break;
        }
      }
      if(instance == null) { global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage newinstance = new global::Belsavel.CurrencyShop.CoinPackageDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
      // The hook runs only once the loop has reached the end of the message.
      instance.AfterProtobufDeserialize();
      return instance;
    }


    // CraftDictionaryMessage

    private static void Write(global::Belsavel.Crafting.CraftDictionaryMessage instance, ProtoWriter writer)
    {
      // The hook runs before anything is written, and the exact-type check rejects derived
      // classes.
      instance.BeforeProtbufSerialize();
      if(instance.GetType() != typeof(global::Belsavel.Crafting.CraftDictionaryMessage))
      {
        ThrowUnexpectedSubtype(typeof(global::Belsavel.Crafting.CraftDictionaryMessage), instance.GetType());
      }
      int[] keys = instance.keys;
      if(keys != null) for(int i = 0; i < keys.Length; i++)
      {
        int found = keys[i];
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        ProtoWriter.WriteInt32(found, writer);
      }
      object[] values = instance.values;
      if(values != null) for(int i = 0; i < values.Length; i++)
      {
        object found = values[i];
        if(found != null)
        {
          ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
          // The String wire type is used because the object, together with its type information,
          // is stored as a length-delimited entry.
          BclHelpers.WriteNetObject(found, writer, -1, BclHelpers.NetObjectOptions.DynamicType);
        }
      }
      
    }

    /// <summary>
    /// Reads a craft dictionary. A missing field 1 or field 2 leaves that array as the constructor
    /// set it, because arrays are assigned only when their field appears.
    /// </summary>
    private static global::Belsavel.Crafting.CraftDictionaryMessage Read(global::Belsavel.Crafting.CraftDictionaryMessage instance, ProtoReader reader)
    {
      int tag;
      while((tag = reader.ReadFieldHeader()) > 0)
      {
        switch(tag)
        {
          case 1:
          if(instance == null) { global::Belsavel.Crafting.CraftDictionaryMessage newinstance = new global::Belsavel.Crafting.CraftDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          {
            List<int> list = new List<int>();
            if(reader.WireType == global::ProtoBuf.WireType.String)
            {
              SubItemToken token = ProtoReader.StartSubItem(reader);
              while (ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) list.Add(reader.ReadInt32());
              ProtoReader.EndSubItem(token, reader);
            }
            else
            {
              int fieldNumber = reader.FieldNumber;
              do
              {
                // Each unpacked key has its own header, and TryReadFieldHeader stops the run at
                // the first header for a different field.
                list.Add(reader.ReadInt32());
              }
              while(reader.TryReadFieldHeader(fieldNumber));
            }
            int[] newValue = list.ToArray();
            instance.keys = newValue;
          }
          break;
          case 2:
          if(instance == null) { global::Belsavel.Crafting.CraftDictionaryMessage newinstance = new global::Belsavel.Crafting.CraftDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          {
            List<object> list = new List<object>();
            int fieldNumber = reader.FieldNumber;
            do
            {
              // The type recorded in the stream decides what object is created for each value.
              list.Add(BclHelpers.ReadNetObject(null, reader, -1, null, BclHelpers.NetObjectOptions.DynamicType));
            }
            while(reader.TryReadFieldHeader(fieldNumber));
            object[] newValue = list.ToArray();
            instance.values = newValue;
          }
          break;
          default:
          if(instance == null) { global::Belsavel.Crafting.CraftDictionaryMessage newinstance = new global::Belsavel.Crafting.CraftDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          reader.SkipField();
          break;
        }
      }
      if(instance == null) { global::Belsavel.Crafting.CraftDictionaryMessage newinstance = new global::Belsavel.Crafting.CraftDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
      // The hook sees the fully read arrays, and also runs for a message with no fields.
      instance.AfterProtobufDeserialize();
      return instance;
    }


    // EndGameBundleDictionaryMessage

    private static void Write(global::Belsavel.EndGameBundles.EndGameBundleDictionaryMessage instance, ProtoWriter writer)
    {
      // The hook runs first. Values here are nested end-game bundle messages rather than plain
      // objects.
      instance.BeforeProtbufSerialize();
      if(instance.GetType() != typeof(global::Belsavel.EndGameBundles.EndGameBundleDictionaryMessage))
      {
        ThrowUnexpectedSubtype(typeof(global::Belsavel.EndGameBundles.EndGameBundleDictionaryMessage), instance.GetType());
      }
      int[] keys = instance.keys;
      if(keys != null) for(int i = 0; i < keys.Length; i++)
      {
        int found = keys[i];
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        ProtoWriter.WriteInt32(found, writer);
      }
      global::Belsavel.EndGameBundles.EndGameBundleInfoMessage[] values = instance.values;
      if(values != null) for(int i = 0; i < values.Length; i++)
      {
        global::Belsavel.EndGameBundles.EndGameBundleInfoMessage found = values[i];
        if(found != null)
        {
          ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
          // Each nested message sits in its own length-prefixed sub-item, and the call selects the
          // EndGameBundleInfoMessage overload of Write.
          SubItemToken token = ProtoWriter.StartSubItem(found, writer);
          Write(found, writer);
          ProtoWriter.EndSubItem(token, writer);
        }
      }
      
    }

    /// <summary>
    /// Reads an end-game bundle dictionary. Each value is read as a nested message between
    /// StartSubItem and EndSubItem, so a nested read cannot run past its own length.
    /// </summary>
    private static global::Belsavel.EndGameBundles.EndGameBundleDictionaryMessage Read(global::Belsavel.EndGameBundles.EndGameBundleDictionaryMessage instance, ProtoReader reader)
    {
      int tag;
      while((tag = reader.ReadFieldHeader()) > 0)
      {
        switch(tag)
        {
          case 1:
          if(instance == null) { global::Belsavel.EndGameBundles.EndGameBundleDictionaryMessage newinstance = new global::Belsavel.EndGameBundles.EndGameBundleDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          {
            List<int> list = new List<int>();
            // Both packed and unpacked keys are accepted, although the matching Write only emits
            // the unpacked form.
            if(reader.WireType == global::ProtoBuf.WireType.String)
            {
              SubItemToken token = ProtoReader.StartSubItem(reader);
              while (ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) list.Add(reader.ReadInt32());
              ProtoReader.EndSubItem(token, reader);
            }
            else
            {
              int fieldNumber = reader.FieldNumber;
              do
              {
                list.Add(reader.ReadInt32());
              }
              while(reader.TryReadFieldHeader(fieldNumber));
            }
            int[] newValue = list.ToArray();
            instance.keys = newValue;
          }
          break;
          case 2:
          if(instance == null) { global::Belsavel.EndGameBundles.EndGameBundleDictionaryMessage newinstance = new global::Belsavel.EndGameBundles.EndGameBundleDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          {
            List<global::Belsavel.EndGameBundles.EndGameBundleInfoMessage> list = new List<global::Belsavel.EndGameBundles.EndGameBundleInfoMessage>();
            int fieldNumber = reader.FieldNumber;
            do
            {
              SubItemToken token = ProtoReader.StartSubItem(reader);
              // The null argument asks the nested Read to create the EndGameBundleInfoMessage
              // itself. That Read only returns once the sub-item is fully consumed.
              global::Belsavel.EndGameBundles.EndGameBundleInfoMessage item = Read((global::Belsavel.EndGameBundles.EndGameBundleInfoMessage)null, reader);
              ProtoReader.EndSubItem(token, reader);
              list.Add(item);
            }
            while(reader.TryReadFieldHeader(fieldNumber));
            global::Belsavel.EndGameBundles.EndGameBundleInfoMessage[] newValue = list.ToArray();
            instance.values = newValue;
          }
          break;
          default:
          if(instance == null) { global::Belsavel.EndGameBundles.EndGameBundleDictionaryMessage newinstance = new global::Belsavel.EndGameBundles.EndGameBundleDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          reader.SkipField();
          break;
        }
      }
      if(instance == null) { global::Belsavel.EndGameBundles.EndGameBundleDictionaryMessage newinstance = new global::Belsavel.EndGameBundles.EndGameBundleDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
      // After this hook the object is returned to whoever started the read, either a top-level
      // call or an enclosing sub-item.
      instance.AfterProtobufDeserialize();
      return instance;
    }


    // EntityDictionaryMessage

    private static void Write(global::Belsavel.Items.EntityDictionaryMessage instance, ProtoWriter writer)
    {
      // As in the other writers, the hook runs before the exact-type check.
      instance.BeforeProtbufSerialize();
      if(instance.GetType() != typeof(global::Belsavel.Items.EntityDictionaryMessage))
      {
        ThrowUnexpectedSubtype(typeof(global::Belsavel.Items.EntityDictionaryMessage), instance.GetType());
      }
      int[] keys = instance.keys;
      if(keys != null) for(int i = 0; i < keys.Length; i++)
      {
        int found = keys[i];
        ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        ProtoWriter.WriteInt32(found, writer);
      }
      object[] values = instance.values;
      // Each non-null value is stored with its type recorded. Nulls are left out, so the values
      // array read back can be shorter than keys.
      if(values != null) for(int i = 0; i < values.Length; i++)
      {
        object found = values[i];
        if(found != null)
        {
          ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
          BclHelpers.WriteNetObject(found, writer, -1, BclHelpers.NetObjectOptions.DynamicType);
        }
      }
      
    }

    /// <summary>
    /// Reads an entity dictionary in the same layout as the other int-keyed dictionaries whose
    /// values are plain objects. The returned instance is never null.
    /// </summary>
    private static global::Belsavel.Items.EntityDictionaryMessage Read(global::Belsavel.Items.EntityDictionaryMessage instance, ProtoReader reader)
    {
      int tag;
      while((tag = reader.ReadFieldHeader()) > 0)
      {
        switch(tag)
        {
          case 1:
          if(instance == null) { global::Belsavel.Items.EntityDictionaryMessage newinstance = new global::Belsavel.Items.EntityDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          {
            List<int> list = new List<int>();
            // A packed key block is read up to the end of its length-delimited payload. Unpacked
            // keys are read one header at a time.
            if(reader.WireType == global::ProtoBuf.WireType.String)
            {
              SubItemToken token = ProtoReader.StartSubItem(reader);
              while (ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) list.Add(reader.ReadInt32());
              ProtoReader.EndSubItem(token, reader);
            }
            else
            {
              int fieldNumber = reader.FieldNumber;
              do
              {
                list.Add(reader.ReadInt32());
              }
              while(reader.TryReadFieldHeader(fieldNumber));
            }
            int[] newValue = list.ToArray();
            instance.keys = newValue;
          }
          break;
          case 2:
          if(instance == null) { global::Belsavel.Items.EntityDictionaryMessage newinstance = new global::Belsavel.Items.EntityDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          {
            List<object> list = new List<object>();
            int fieldNumber = reader.FieldNumber;
            do
            {
              // No target type is given, so each object's type comes only from the information
              // written with it.
              list.Add(BclHelpers.ReadNetObject(null, reader, -1, null, BclHelpers.NetObjectOptions.DynamicType));
            }
            while(reader.TryReadFieldHeader(fieldNumber));
            object[] newValue = list.ToArray();
            instance.values = newValue;
          }
          break;
          default:
          if(instance == null) { global::Belsavel.Items.EntityDictionaryMessage newinstance = new global::Belsavel.Items.EntityDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
          // A field the code does not know is skipped so that reading can continue with the next
          // header.
          reader.SkipField();
          break;
        }
      }
      if(instance == null) { global::Belsavel.Items.EntityDictionaryMessage newinstance = new global::Belsavel.Items.EntityDictionaryMessage(); ProtoReader.NoteObject(newinstance, reader); instance = newinstance; }
      // The hook runs last, after both arrays have been assigned from the stream.
      instance.AfterProtobufDeserialize();
      return instance;
    }


  }


}

#pragma warning restore 1591, 3021, 1570, 1587
