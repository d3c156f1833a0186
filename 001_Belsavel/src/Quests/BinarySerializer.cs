/*
 * Saves a value to a tagged binary format and loads it back. Every entry starts with one Tag byte,
 * followed by a payload that Write produces and Read consumes in exactly the same order, with
 * nested values written recursively. Types are stored by assembly-qualified name and resolved with
 * Type.GetType, so renaming or moving a stored type makes existing files unreadable. Objects are
 * rebuilt without running any constructor. Their fields are matched by declaring type and name, so
 * a field that is not in the data keeps its zero value, and stored data for a field that no longer
 * exists is read and dropped.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Belsavel.Quests
{
	/// <summary>
	/// Keeps a value built at build time (such as a map from ids to classes found by reflection)
	/// as a binary resource, so the game only reads it at run time. The value may hold numbers,
	/// strings, enums, types, arrays, lists, dictionaries and serializable objects, field by field.
	/// </summary>
	public static class BinarySerializer
	{
		/// <summary>
		/// These byte values are part of the file format. The members are numbered 0 to 7 in order,
		/// so a new tag must go at the end, or files already written would be read as the wrong
		/// kind.
		/// </summary>
		private enum Tag : byte
		{
			Null,
			Primitive,
			Enum,
			Type,
			Array,
			Dictionary,
			List,
			Object,
		}

		/// <summary>
		/// Writes the value to Resources/resourceName.bytes under the application's data folder.
		/// </summary>
		public static void SerializeToBinaryResource<T>(T value, string resourceName)
		{
			string folder = Path.Combine(Application.dataPath, "Resources");
			Directory.CreateDirectory(folder);
			// File.Create overwrites any resource already saved under this name.
			using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(folder, resourceName + ".bytes"))))
			{
				Write(writer, value);
			}
		}

		/// <summary>
		/// Hands the value read from the resource to the callback, or null when the resource is
		/// missing or does not hold a T.
		/// </summary>
		public static void DeserializeBinaryResource<T>(string resourceName, Action<T> callback) where T : class
		{
			TextAsset asset = Resources.Load<TextAsset>(resourceName);
			// Stays null when the asset is missing or reading throws, and the "as T" cast also
			// gives null when the stored root is of another type.
			T value = null;
			if (asset != null)
			{
				try
				{
					using (BinaryReader reader = new BinaryReader(new MemoryStream(asset.bytes)))
					{
						value = Read(reader) as T;
					}
				}
				catch (Exception e)
				{
					// Read errors are logged rather than rethrown, and the callback still runs,
					// with null.
					Debug.LogError("BinarySerializer: could not read " + resourceName + ": " + e.Message);
				}
			}
			callback(value);
		}

		private static void Write(BinaryWriter writer, object value)
		{
			if (value == null)
			{
				writer.Write((byte)Tag.Null);
				return;
			}

			Type type = value.GetType();
			if (type.IsEnum)
			{
				writer.Write((byte)Tag.Enum);
				writer.Write(type.AssemblyQualifiedName);
				// The value is stored as a 64-bit number whatever the enum's underlying type, so
				// every enum fits; for example, a byte-based enum value 3 is written as 3L and
				// read back through Enum.ToObject.
				writer.Write(Convert.ToInt64(value));
			}
			else if (type.IsPrimitive || value is string || value is decimal)
			{
				// Strings and decimals go here too. The TypeCode and the invariant-culture text
				// are written, so 1.5f becomes TypeCode.Single with the text "1.5", whatever the
				// machine's locale.
				writer.Write((byte)Tag.Primitive);
				writer.Write((int)Type.GetTypeCode(type));
				writer.Write(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
			}
			else if (value is Type)
			{
				writer.Write((byte)Tag.Type);
				// Only the type's name is stored; ReadType turns it back into the Type.
				writer.Write(((Type)value).AssemblyQualifiedName);
			}
			else if (type.IsArray)
			{
				Array array = (Array)value;
				writer.Write((byte)Tag.Array);
				// The element type and the length let Read allocate the array before reading the
				// elements that follow.
				writer.Write(type.GetElementType().AssemblyQualifiedName);
				writer.Write(array.Length);
				foreach (object element in array)
				{
					Write(writer, element);
				}
			}
			else if (value is IDictionary)
			{
				IDictionary dictionary = (IDictionary)value;
				writer.Write((byte)Tag.Dictionary);
				// The concrete dictionary type is stored so Read can create it again, and it then
				// needs a parameterless constructor; the keys and values follow as alternating
				// entries.
				writer.Write(type.AssemblyQualifiedName);
				writer.Write(dictionary.Count);
				foreach (DictionaryEntry entry in dictionary)
				{
					Write(writer, entry.Key);
					Write(writer, entry.Value);
				}
			}
			else if (value is IList)
			{
				IList list = (IList)value;
				writer.Write((byte)Tag.List);
				writer.Write(type.AssemblyQualifiedName);
				writer.Write(list.Count);
				foreach (object element in list)
				{
					Write(writer, element);
				}
			}
			else
			{
				if (!type.IsSerializable)
				{
					// Writing stops partway through, so the resource file is left only partly
					// written.
					throw new ArgumentException(type + " is not serializable");
				}
				FieldInfo[] fields = SerializedFields(type);
				writer.Write((byte)Tag.Object);
				writer.Write(type.AssemblyQualifiedName);
				writer.Write(fields.Length);
				foreach (FieldInfo field in fields)
				{
					// Each field name is prefixed with its declaring type, so a base-class field
					// and a derived-class field with the same name stay apart.
					writer.Write(field.DeclaringType.FullName + "." + field.Name);
					Write(writer, field.GetValue(value));
				}
			}
		}

		private static object Read(BinaryReader reader)
		{
			switch ((Tag)reader.ReadByte())
			{
			case Tag.Null:
				return null;
			case Tag.Primitive:
			{
				TypeCode typeCode = (TypeCode)reader.ReadInt32();
				// Turns the invariant text back into the recorded type; for example,
				// TypeCode.Int32 with "42" gives a boxed int 42.
				return Convert.ChangeType(reader.ReadString(), typeCode, System.Globalization.CultureInfo.InvariantCulture);
			}
			case Tag.Enum:
			{
				Type type = ReadType(reader);
				return Enum.ToObject(type, reader.ReadInt64());
			}
			case Tag.Type:
				return ReadType(reader);
			case Tag.Array:
			{
				Type elementType = ReadType(reader);
				Array array = Array.CreateInstance(elementType, reader.ReadInt32());
				for (int i = 0; i < array.Length; i++)
				{
					array.SetValue(Read(reader), i);
				}
				return array;
			}
			case Tag.Dictionary:
			{
				// Activator.CreateInstance needs a parameterless constructor on the stored
				// dictionary type.
				IDictionary dictionary = (IDictionary)Activator.CreateInstance(ReadType(reader));
				int count = reader.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					object key = Read(reader);
					// Assigning through the indexer means a repeated key overwrites the earlier
					// value instead of throwing.
					dictionary[key] = Read(reader);
				}
				return dictionary;
			}
			case Tag.List:
			{
				IList list = (IList)Activator.CreateInstance(ReadType(reader));
				int count = reader.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					list.Add(Read(reader));
				}
				return list;
			}
			case Tag.Object:
			{
				Type type = ReadType(reader);
				// No constructor or field initializer runs, so every field not found in the data
				// keeps its zero or null value.
				object value = RuntimeHelpers.GetUninitializedObject(type);
				FieldInfo[] fields = SerializedFields(type);
				int count = reader.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					string name = reader.ReadString();
					object fieldValue = Read(reader);
					// The stored value has already been read, so a name that no longer matches a
					// field is skipped and the stream stays in step.
					FieldInfo field = Array.Find(fields, f => f.DeclaringType.FullName + "." + f.Name == name);
					if (field != null)
					{
						field.SetValue(value, fieldValue);
					}
				}
				return value;
			}
			default:
				throw new InvalidDataException("unknown entry");
			}
		}

		private static Type ReadType(BinaryReader reader)
		{
			string name = reader.ReadString();
			// Resolves the assembly-qualified name written by Write; a type that cannot be found
			// stops the whole read.
			Type type = Type.GetType(name);
			if (type == null)
			{
				throw new InvalidDataException("unknown type " + name);
			}
			return type;
		}

		/// <summary>
		/// The instance fields of the type and its bases, leaving out those marked NonSerialized.
		/// </summary>
		private static FieldInfo[] SerializedFields(Type type)
		{
			var fields = new System.Collections.Generic.List<FieldInfo>();
			// Walks from the type up through its bases and stops before object. DeclaredOnly makes
			// each level list only its own fields, so no field is added twice, and the fields of
			// the most derived type come first.
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// IsNotSerialized is true for fields marked NonSerialized, so those fields are
					// neither written nor restored.
					if (!field.IsNotSerialized)
					{
						fields.Add(field);
					}
				}
			}
			return fields.ToArray();
		}
	}
}
