/*
 * Reads values back in the order a matching writer stored them, behind the ISerializer interface
 * that a type's Serialize method calls in both directions. Each Serialize method ignores the value
 * passed in and returns what it read, so the caller assigns the result. IsReader lets shared code
 * tell the two directions apart. The object-reading methods call each element's own Serialize with
 * this reader, so nested data reads recursively from the one stream. Calls must come in exactly
 * the writer's order, as nothing in the stream marks where a field begins.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lib.Core.Data;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// The reading side of the binary data packs: little-endian numbers, strings as a 7-bit
	/// encoded length and UTF-8, bools and bytes as one byte, and every array, list and dictionary
	/// as an int count followed by its entries. Arrays read into the given array when its length
	/// matches the count, else into a new one.
	/// </summary>
	public class Reader : ISerializer, IDisposable
	{
		private readonly BinaryReader mIn;

		public Reader(Stream stream)
		{
			// leaveOpen is true, so disposing this reader leaves the stream open for its owner.
			mIn = new BinaryReader(stream, System.Text.Encoding.UTF8, true);
		}

		public void Dispose()
		{
			mIn.Dispose();
		}

		public bool IsReader() { return true; }
		public int SerializeInt(int param) { return mIn.ReadInt32(); }
		public uint SerializeUInt(uint param) { return mIn.ReadUInt32(); }
		public bool SerializeBool(bool param) { return mIn.ReadByte() != 0; }
		public byte SerializeByte(byte param) { return mIn.ReadByte(); }
		public float SerializeFloat(float param) { return mIn.ReadSingle(); }
		public string SerializeString(string param) { return mIn.ReadString(); }
		/// <summary>
		/// C# evaluates arguments left to right, so x is read before y; the same holds for the
		/// wider vectors and for the Rect's x, y, width and height.
		/// </summary>
		public Vector2 SerializeVec2(Vector2 param) { return new Vector2(mIn.ReadSingle(), mIn.ReadSingle()); }
		public Vector3 SerializeVec3(Vector3 param) { return new Vector3(mIn.ReadSingle(), mIn.ReadSingle(), mIn.ReadSingle()); }
		public Vector4 SerializeVec4(Vector4 param) { return new Vector4(mIn.ReadSingle(), mIn.ReadSingle(), mIn.ReadSingle(), mIn.ReadSingle()); }
		public Rect SerializeRect(Rect param) { return new Rect(mIn.ReadSingle(), mIn.ReadSingle(), mIn.ReadSingle(), mIn.ReadSingle()); }

		private T[] ArrayFor<T>(T[] array)
		{
			// The count is always consumed; e.g. a count of 3 with a given array of length 3
			// reuses that array, while a count of 3 with length 5 or with null gives a new
			// length-3 array.
			int count = mIn.ReadInt32();
			return array != null && array.Length == count ? array : new T[count];
		}

		/// <summary>Reads a count, then that many entries into the first slots of the given array.</summary>
		public int SerializeArrayOfString(string[] array, int N)
		{
			// N is not consulted: the array must have at least count slots, or the loop throws.
			int count = mIn.ReadInt32();
			for (int i = 0; i < count; i++) array[i] = mIn.ReadString();
			return count;
		}

		public int SerializeArrayOfInt(int[] array, int N)
		{
			int count = mIn.ReadInt32();
			for (int i = 0; i < count; i++) array[i] = mIn.ReadInt32();
			return count;
		}

		public int SerializeArrayOfFloat(float[] array, int N)
		{
			int count = mIn.ReadInt32();
			for (int i = 0; i < count; i++) array[i] = mIn.ReadSingle();
			return count;
		}

		public string[] SerializeArrayOfString(string[] array)
		{
			array = ArrayFor(array);
			for (int i = 0; i < array.Length; i++) array[i] = mIn.ReadString();
			return array;
		}

		public byte[] SerializeArrayOfBytes(byte[] array)
		{
			// This always returns a new array of the stored length.
			return mIn.ReadBytes(mIn.ReadInt32());
		}

		public Vector4[] SerializeArrayOfVector4(Vector4[] array)
		{
			array = ArrayFor(array);
			for (int i = 0; i < array.Length; i++) array[i] = SerializeVec4(array[i]);
			return array;
		}

		public T[] SerializeArrayOfStructs<T>(T[] array) where T : ISerializable
		{
			array = ArrayFor(array);
			for (int i = 0; i < array.Length; i++)
			{
				// Read into a boxed copy, as the element is a struct.
				ISerializable item = array[i];
				item.Serialize(this);
				array[i] = (T)item;
			}
			return array;
		}

		public KeyValuePair<string, string>[] SerializeArrayOfKeyValuePairs(KeyValuePair<string, string>[] array)
		{
			array = ArrayFor(array);
			for (int i = 0; i < array.Length; i++) array[i] = new KeyValuePair<string, string>(mIn.ReadString(), mIn.ReadString());
			return array;
		}

		private List<V> ReadList<V>(Func<V> read)
		{
			int count = mIn.ReadInt32();
			// The given list is not filled; a new one is returned.
			List<V> list = new List<V>(count);
			for (int i = 0; i < count; i++) list.Add(read());
			return list;
		}

		public List<Vector4> SerializeBasicList(List<Vector4> list) { return ReadList(() => SerializeVec4(new Vector4())); }
		public List<int> SerializeBasicList(List<int> list) { return ReadList(mIn.ReadInt32); }
		public List<float> SerializeBasicList(List<float> list) { return ReadList(mIn.ReadSingle); }
		public List<string> SerializeBasicList(List<string> list) { return ReadList(mIn.ReadString); }

		/// <summary>A class reads into the given object; a null one is written as absent and stays null.</summary>
		public ISerializable SerializeClass(ISerializable obj)
		{
			// The presence byte is read first, whatever obj is.
			if (!SerializeBool(true) || obj == null)
			{
				return obj;
			}
			obj.Serialize(this);
			return obj;
		}

		public T[] SerializeArrayOfClasses<T>(T[] array) where T : ISerializable, new()
		{
			array = ArrayFor(array);
			for (int i = 0; i < array.Length; i++)
			{
				// Each slot gets a fresh T, replacing whatever the given array held.
				array[i] = new T();
				array[i].Serialize(this);
			}
			return array;
		}

		public int SerializeArrayOfClasses<T>(T[] array, int count) where T : ISerializable
		{
			// The passed count is replaced by the stored one, and the slots must already hold
			// objects to read into.
			count = mIn.ReadInt32();
			for (int i = 0; i < count; i++) array[i].Serialize(this);
			return count;
		}

		public List<T> SerializeList<T>(List<T> list) where T : ISerializable
		{
			int count = mIn.ReadInt32();
			// Existing entries are read into in place; e.g. a count of 4 with a list of 2 reads
			// into the two entries.
			for (int i = 0; i < count && i < list.Count; i++) list[i].Serialize(this);
			return list;
		}

		public Dictionary<string, V> SerializeDictionary<V>(Dictionary<string, V> dict) where V : ISerializable
		{
			int count = mIn.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				string key = mIn.ReadString();
				V value;
				// Only keys already in the dictionary are read into, so the stored order of keys
				// need not match the dictionary's.
				if (dict.TryGetValue(key, out value))
				{
					value.Serialize(this);
				}
			}
			return dict;
		}

		public Dictionary<string, string> SerializeDictionary(Dictionary<string, string> dict)
		{
			int count = mIn.ReadInt32();
			Dictionary<string, string> result = new Dictionary<string, string>(count);
			// The key is read before the value, since the indexer's argument is evaluated first; a
			// repeated key keeps its last value.
			for (int i = 0; i < count; i++) result[mIn.ReadString()] = mIn.ReadString();
			return result;
		}
	}
}
