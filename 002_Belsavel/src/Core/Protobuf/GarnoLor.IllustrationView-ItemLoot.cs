/*
 * Writes six message types to the protobuf wire format through protobuf-net's ProtoWriter, and
 * reads five of them back through ProtoReader. Each Write rejects subclasses and then emits fields
 * in ascending field-number order, skipping null strings and lists but always emitting numbers and
 * booleans. Each Read loops over field headers until the reader reports the end of the stream or
 * sub-message, merges into a passed-in instance or lazily creates one, and skips unknown fields.
 * Nested messages and list items are length-framed with StartSubItem/EndSubItem and handed to the
 * Write or Read overload matching their static type, so the overloads in this partial class call
 * one another.
 */
namespace Belsavel.Core.Protobuf
{
	public sealed partial class GarnoLor : global::ProtoBuf.Meta.TypeModel
	{
		/// <summary>
		/// Serializes an IllustrationViewMessage as fields 1 to 13; strings go out as
		/// length-delimited values, while booleans and ints are varints.
		/// </summary>
		private static void Write(global::IllustrationViewMessage obj, global::ProtoBuf.ProtoWriter dest)
		{
			// Only the exact type is accepted: a derived instance throws here instead of being
			// written without its extra fields.
			if(obj.GetType() != typeof(global::IllustrationViewMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::IllustrationViewMessage), obj.GetType());
			string value;
			value = obj.text;
			// A null string writes nothing for the field, so reading it back leaves the target's
			// own value, not null.
			if(value != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value, dest);
			}
			value = obj.leftImage;
			if(value != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value, dest);
			}
			bool b;
			// Booleans have no null state and are written even when false, so a reader always sees
			// fields 3, 6 and 11.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			b = obj.leftImageHighlighted;
			global::ProtoBuf.ProtoWriter.WriteBoolean(b, dest);
			value = obj.leftImageAnimationType;
			if(value != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value, dest);
			}
			value = obj.rightImage;
			if(value != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value, dest);
			}
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			b = obj.rightImageHighlighted;
			global::ProtoBuf.ProtoWriter.WriteBoolean(b, dest);
			value = obj.rightImageAnimationType;
			if(value != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value, dest);
			}
			value = obj.backgroundImage;
			if(value != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value, dest);
			}
			value = obj.backgroundImageAnimationType;
			if(value != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value, dest);
			}
			value = obj.objectImage;
			if(value != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value, dest);
			}
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
			b = obj.mandatory;
			global::ProtoBuf.ProtoWriter.WriteBoolean(b, dest);
			int val;
			// Both ints are written even when zero, as plain Int32 varints; a negative value
			// therefore takes the full ten-byte varint form.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
			val = obj.highlightItem;
			global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
			val = obj.highlightExpansion;
			global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
		}
		/// <summary>
		/// Deserializes into message when one is passed in, merging over its current values, or
		/// into a new instance otherwise; a field that repeats on the wire overwrites the earlier
		/// value.
		/// </summary>
		private static global::IllustrationViewMessage Read(global::IllustrationViewMessage message, global::ProtoBuf.ProtoReader source)
		{
			int num;
			// ReadFieldHeader returns zero at the end of the stream or of the enclosing sub-item,
			// which ends the loop; any value above zero is a field number to dispatch on.
			while((num = source.ReadFieldHeader()) > 0)
			switch(num)
			{
			case 1: {
				// The instance is created on the first field seen and registered with the reader
				// through NoteObject before any of its fields are assigned; every case repeats
				// this guard because any field may come first.
				if(message == null)
				{
					global::IllustrationViewMessage obj = new global::IllustrationViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				string value = source.ReadString();
				// A null from ReadString does not overwrite a value the target already holds.
				if(value != null) message.text = value;
				break;
			}
			case 2: {
				if(message == null)
				{
					global::IllustrationViewMessage obj = new global::IllustrationViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				string value = source.ReadString();
				if(value != null) message.leftImage = value;
				break;
			}
			case 3: {
				if(message == null)
				{
					global::IllustrationViewMessage obj = new global::IllustrationViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				bool val = source.ReadBoolean();
				message.leftImageHighlighted = val;
				break;
			}
			case 4: {
				if(message == null)
				{
					global::IllustrationViewMessage obj = new global::IllustrationViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				string value = source.ReadString();
				if(value != null) message.leftImageAnimationType = value;
				break;
			}
			case 5: {
				if(message == null)
				{
					global::IllustrationViewMessage obj = new global::IllustrationViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				string value = source.ReadString();
				if(value != null) message.rightImage = value;
				break;
			}
			case 6: {
				if(message == null)
				{
					global::IllustrationViewMessage obj = new global::IllustrationViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				bool val = source.ReadBoolean();
				message.rightImageHighlighted = val;
				break;
			}
			case 7: {
				if(message == null)
				{
					global::IllustrationViewMessage obj = new global::IllustrationViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				string value = source.ReadString();
				if(value != null) message.rightImageAnimationType = value;
				break;
			}
			case 8: {
				if(message == null)
				{
					global::IllustrationViewMessage obj = new global::IllustrationViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				string value = source.ReadString();
				if(value != null) message.backgroundImage = value;
				break;
			}
			case 9: {
				if(message == null)
				{
					global::IllustrationViewMessage obj = new global::IllustrationViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				string value = source.ReadString();
				if(value != null) message.backgroundImageAnimationType = value;
				break;
			}
			case 10: {
				if(message == null)
				{
					global::IllustrationViewMessage obj = new global::IllustrationViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				string value = source.ReadString();
				if(value != null) message.objectImage = value;
				break;
			}
			case 11: {
				if(message == null)
				{
					global::IllustrationViewMessage obj = new global::IllustrationViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				bool val = source.ReadBoolean();
				message.mandatory = val;
				break;
			}
			case 12: {
				if(message == null)
				{
					global::IllustrationViewMessage obj = new global::IllustrationViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				int val = source.ReadInt32();
				message.highlightItem = val;
				break;
			}
			case 13: {
				if(message == null)
				{
					global::IllustrationViewMessage obj = new global::IllustrationViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				int val = source.ReadInt32();
				message.highlightExpansion = val;
				break;
			}
			// Unknown field numbers are skipped whatever their wire type, so data written by a
			// newer schema still loads without error.
			default:
				if(message == null)
				{
					global::IllustrationViewMessage obj = new global::IllustrationViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				source.SkipField();
				break;
			}
			// An empty input (no fields at all) with a null message still yields a fresh,
			// registered instance, never null.
			if(message == null)
			{
				global::IllustrationViewMessage obj = new global::IllustrationViewMessage();
				global::ProtoBuf.ProtoReader.NoteObject(obj, source);
				return obj;
			}
			else return message;
		}
		/// <summary>
		/// Serializes the nested ChangeEventMessage as field 1 and two int fields as 2 and 3; the
		/// nested part is omitted when null.
		/// </summary>
		private static void Write(global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage obj, global::ProtoBuf.ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage), obj.GetType());
			global::Belsavel.Core.ChangeEvents.ChangeEventMessage value;
			value = obj.ChangeEventMessage;
			if(value != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				// StartSubItem opens a length-prefixed frame; the ChangeEventMessage overload of
				// Write fills it, and EndSubItem must be paired with the same token to close it.
				global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(value, dest);
				Write(value, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(st, dest);
			}
			int val;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			val = obj.infiniteEnergyLastCheckPoint;
			global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			val = obj.timeForInfiniteEnergy;
			global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
		}
		/// <summary>
		/// Reads field 1 as a nested message and fields 2 and 3 as Int32 varints, following the
		/// same lazy-create and skip-unknown pattern as the other readers.
		/// </summary>
		private static global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage Read(global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage message, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while((num = source.ReadFieldHeader()) > 0)
			switch(num)
			{
			case 1: {
				if(message == null)
				{
					global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage obj = new global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				// The existing nested object is passed to Read so that a second field 1 on the
				// wire merges into it instead of replacing it.
				global::Belsavel.Core.ChangeEvents.ChangeEventMessage x = message.ChangeEventMessage;
				global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoReader.StartSubItem(source);
				global::Belsavel.Core.ChangeEvents.ChangeEventMessage obj1 = Read(x, source);
				global::ProtoBuf.ProtoReader.EndSubItem(st, source);
				// The nested reference is only replaced when the nested Read produced something.
				if(obj1 != null) message.ChangeEventMessage = obj1;
				break;
			}
			case 2: {
				if(message == null)
				{
					global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage obj = new global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				int val = source.ReadInt32();
				message.infiniteEnergyLastCheckPoint = val;
				break;
			}
			case 3: {
				if(message == null)
				{
					global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage obj = new global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				int val = source.ReadInt32();
				message.timeForInfiniteEnergy = val;
				break;
			}
			default:
				if(message == null)
				{
					global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage obj = new global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				source.SkipField();
				break;
			}
			if(message == null)
			{
				global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage obj = new global::Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage();
				global::ProtoBuf.ProtoReader.NoteObject(obj, source);
				return obj;
			}
			else return message;
		}
		/// <summary>
		/// Writes each element of data as its own field-1 varint in unpacked form; a null array
		/// writes nothing and an empty array writes nothing either.
		/// </summary>
		private static void Write(IntArrayMessage obj, global::ProtoBuf.ProtoWriter dest)
		{
			if(obj.GetType() != typeof(IntArrayMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(IntArrayMessage), obj.GetType());
			int val;
			int[] arr = obj.data;
			// Unpacked form: [3, 7] produces two separate field-1 header and value pairs, not a
			// single length-delimited block.
			if (arr != null) for (int i = 0 ; i < arr.Length ; ++i) { val = arr[i]; global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest); global::ProtoBuf.ProtoWriter.WriteInt32(val, dest); }
		}
		/// <summary>
		/// Reads field 1 in either unpacked or packed form and appends the values to any array the
		/// message already holds.
		/// </summary>
		private static IntArrayMessage Read(IntArrayMessage message, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while((num = source.ReadFieldHeader()) > 0)
			switch(num)
			{
			case 1: {
				if(message == null)
				{
					IntArrayMessage obj = new IntArrayMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				int[] arr, newArr;
				global::System.Collections.Generic.List<int> list = new global::System.Collections.Generic.List<int>();
				int fieldNumber;
				// A non-String wire type means unpacked values: the first value is read here, and
				// TryReadFieldHeader keeps consuming as long as the very next header has the same
				// field number.
				if(source.WireType != global::ProtoBuf.WireType.String)
				{
					fieldNumber = source.FieldNumber;
					do
					{int val = source.ReadInt32();
					list.Add(val);
					} while(source.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					// A String wire type means a packed block: the sub-item frame bounds the run
					// of varints, and HasSubValue stops at its end.
					global::ProtoBuf.SubItemToken tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
					while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
					{int val = source.ReadInt32();
					list.Add(val);
} global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
				}
				// Values are appended, not replaced: with data [4, 5] and incoming 7, 8, 9, oldLen
				// is 2, newArr has length 5, the old values are copied to indexes 0 and 1, and the
				// list fills 2 to 4, giving [4, 5, 7, 8, 9].
				arr = message.data;
				int oldLen = arr == null ? 0 : arr.Length;
				// fieldNumber is no longer needed for reading and is reused here to hold the copy
				// offset, which equals oldLen.
				fieldNumber = oldLen;
				newArr = new int[oldLen + list.Count];
				// Skipping the copy when oldLen is 0 also covers a null data array, since nothing
				// is dereferenced.
				if(fieldNumber > 0) arr.CopyTo(newArr, 0);
				list.CopyTo(newArr, fieldNumber);
				arr = newArr;
				if(arr != null) message.data = arr;
				break;
			}
			default:
				if(message == null)
				{
					IntArrayMessage obj = new IntArrayMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				source.SkipField();
				break;
			}
			if(message == null)
			{
				IntArrayMessage obj = new IntArrayMessage();
				global::ProtoBuf.ProtoReader.NoteObject(obj, source);
				return obj;
			}
			else return message;
		}
		/// <summary>
		/// Serializes an IntroViewMessage: two optional strings, two booleans that are always
		/// written, and a float.
		/// </summary>
		private static void Write(global::IntroViewMessage obj, global::ProtoBuf.ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::IntroViewMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::IntroViewMessage), obj.GetType());
			string value;
			value = obj.image;
			if(value != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value, dest);
			}
			value = obj.text;
			if(value != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value, dest);
			}
			bool b;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			b = obj.mandatory;
			global::ProtoBuf.ProtoWriter.WriteBoolean(b, dest);
			float val;
			// The float goes out as a Fixed32 field, always four bytes, and is written even when
			// it is 0.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, dest);
			val = obj.delay;
			global::ProtoBuf.ProtoWriter.WriteSingle(val, dest);
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			b = obj.moveBackToOrigin;
			global::ProtoBuf.ProtoWriter.WriteBoolean(b, dest);
		}
		/// <summary>
		/// Reads the five fields of IntroViewMessage by number; field 4 must arrive as Fixed32 to
		/// match the writer.
		/// </summary>
		private static global::IntroViewMessage Read(global::IntroViewMessage message, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while((num = source.ReadFieldHeader()) > 0)
			switch(num)
			{
			case 1: {
				if(message == null)
				{
					global::IntroViewMessage obj = new global::IntroViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				string value = source.ReadString();
				if(value != null) message.image = value;
				break;
			}
			case 2: {
				if(message == null)
				{
					global::IntroViewMessage obj = new global::IntroViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				string value = source.ReadString();
				if(value != null) message.text = value;
				break;
			}
			case 3: {
				if(message == null)
				{
					global::IntroViewMessage obj = new global::IntroViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				bool val = source.ReadBoolean();
				message.mandatory = val;
				break;
			}
			case 4: {
				if(message == null)
				{
					global::IntroViewMessage obj = new global::IntroViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				// ReadSingle reads the four-byte value that WriteSingle produced.
				float val = source.ReadSingle();
				message.delay = val;
				break;
			}
			case 5: {
				if(message == null)
				{
					global::IntroViewMessage obj = new global::IntroViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				bool val = source.ReadBoolean();
				message.moveBackToOrigin = val;
				break;
			}
			default:
				if(message == null)
				{
					global::IntroViewMessage obj = new global::IntroViewMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				source.SkipField();
				break;
			}
			if(message == null)
			{
				global::IntroViewMessage obj = new global::IntroViewMessage();
				global::ProtoBuf.ProtoReader.NoteObject(obj, source);
				return obj;
			}
			else return message;
		}
		/// <summary>
		/// Writes thresholdValue as field 1 and then each list entry as a separate length-delimited
		/// field 2 holding one ItemQuantityMessage.
		/// </summary>
		private static void Write(global::Belsavel.Items.ItemGrantsAtThresholdMessage obj, global::ProtoBuf.ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::Belsavel.Items.ItemGrantsAtThresholdMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Items.ItemGrantsAtThresholdMessage), obj.GetType());
			int val;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			val = obj.thresholdValue;
			global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
			global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> value;
			value = obj.itemsToGrant;
			if(value != null)
			{global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> enumerable = value;
				{
					// One header and one frame per element keeps list order on the wire; the
					// ItemQuantityMessage overload of Write fills each frame.
					foreach(global::Belsavel.Items.ItemQuantityMessage x in enumerable)
					{
						global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
						global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoWriter.StartSubItem(x, dest);
						Write(x, dest);
						global::ProtoBuf.ProtoWriter.EndSubItem(st, dest);
					}
				}
			}
		}
		/// <summary>
		/// Reads the threshold and the repeated item entries; a list already present on message is
		/// extended, not cleared.
		/// </summary>
		private static global::Belsavel.Items.ItemGrantsAtThresholdMessage Read(global::Belsavel.Items.ItemGrantsAtThresholdMessage message, global::ProtoBuf.ProtoReader source)
		{
			int num;
			while((num = source.ReadFieldHeader()) > 0)
			switch(num)
			{
			case 1: {
				if(message == null)
				{
					global::Belsavel.Items.ItemGrantsAtThresholdMessage obj = new global::Belsavel.Items.ItemGrantsAtThresholdMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				int val = source.ReadInt32();
				message.thresholdValue = val;
				break;
			}
			case 2: {
				if(message == null)
				{
					global::Belsavel.Items.ItemGrantsAtThresholdMessage obj = new global::Belsavel.Items.ItemGrantsAtThresholdMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				// With a null list a new one is created and attached only at the end; otherwise
				// items are added directly into the existing list.
				global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage> list = message.itemsToGrant;
				bool pooled = list == null;
				if(pooled) list = new global::System.Collections.Generic.List<global::Belsavel.Items.ItemQuantityMessage>();
				int fieldNumber = source.FieldNumber;
				// Each pass reads one framed item, and TryReadFieldHeader(fieldNumber) continues
				// only while the next header is field 2 again, so a run of consecutive items is
				// handled in one case visit.
				do
				{global::Belsavel.Items.ItemQuantityMessage val;
					global::ProtoBuf.SubItemToken st = global::ProtoBuf.ProtoReader.StartSubItem(source);
					// Passing null makes the item reader build a fresh ItemQuantityMessage for
					// every element instead of merging them into one.
					val = Read((global::Belsavel.Items.ItemQuantityMessage)null, source);
					global::ProtoBuf.ProtoReader.EndSubItem(st, source);
					list.Add(val); } while(source.TryReadFieldHeader(fieldNumber));
				// Attaching the list after the loop is needed only when it was created here; an
				// existing list already holds the new items.
				if(pooled) message.itemsToGrant = list;
				break;
			}
			default:
				if(message == null)
				{
					global::Belsavel.Items.ItemGrantsAtThresholdMessage obj = new global::Belsavel.Items.ItemGrantsAtThresholdMessage();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					message = obj;
				}
				source.SkipField();
				break;
			}
			if(message == null)
			{
				global::Belsavel.Items.ItemGrantsAtThresholdMessage obj = new global::Belsavel.Items.ItemGrantsAtThresholdMessage();
				global::ProtoBuf.ProtoReader.NoteObject(obj, source);
				return obj;
			}
			else return message;
		}
		/// <summary>
		/// Serializes an ItemLootMessage: int fields are always written, the string and the two
		/// arrays only when not null, all in field-number order 1 to 11.
		/// </summary>
		private static void Write(global::Belsavel.Loot.ItemLootMessage obj, global::ProtoBuf.ProtoWriter dest)
		{
			if(obj.GetType() != typeof(global::Belsavel.Loot.ItemLootMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Belsavel.Loot.ItemLootMessage), obj.GetType());
			int val;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			val = obj.id;
			global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			val = obj.itemId;
			global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			val = obj.secondaryItemId;
			global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
			string value;
			value = obj.changeEvent;
			if(value != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value, dest);
			}
			int[] arr;
			arr = obj.activeQuestIds;
			// Quest ids are written unpacked as repeated field-5 varints, one header per element,
			// in array order.
			if (arr != null) for (int i = 0 ; i < arr.Length ; ++i) { val = arr[i]; global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest); global::ProtoBuf.ProtoWriter.WriteInt32(val, dest); }
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			val = obj.startTime;
			global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
			val = obj.endTime;
			global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
			val = obj.minLevel;
			global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
			val = obj.maxLevel;
			global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
			string[] arr2;
			arr2 = obj.lootEntryKeys;
			// Null entries inside lootEntryKeys are skipped, so ["a", null, "b"] goes out as two
			// field-10 strings and reads back as two entries; positions after a null shift down.
			if (arr2 != null) for (int i = 0 ; i < arr2.Length ; ++i) { value = arr2[i]; if(value != null) { global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest); global::ProtoBuf.ProtoWriter.WriteString(value, dest); } }
			// Field 11 is written last and always, even when it is zero.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
			val = obj.activeWorldEventId;
			global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
		}
	}
}
