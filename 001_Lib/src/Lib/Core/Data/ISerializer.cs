/*
 * Declares one serializer contract that serves both writing and reading. Each method takes the
 * current value and returns a value, and IsReader reports which direction is active. It covers
 * primitives, Unity vector and rect types, arrays, lists and string-keyed dictionaries. Nested
 * objects go through the ISerializable-constrained methods.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;


namespace Lib.Core.Data {
    public interface ISerializer {
        int SerializeInt(int param);
        uint SerializeUInt(uint param);
        bool SerializeBool(bool param);
        byte SerializeByte(byte param);
        float SerializeFloat(float param);
        string SerializeString(string param);
        bool IsReader();
        Vector2 SerializeVec2(Vector2 param);
        Vector3 SerializeVec3(Vector3 param);
        Vector4 SerializeVec4(Vector4 param);
        Rect SerializeRect(Rect param);
        /// <summary>
        /// The overloads taking N return an int and work on an array the caller supplies, while the
        /// overload below returns a string array.
        /// </summary>
        int SerializeArrayOfString(string[] array, int N);
        string[] SerializeArrayOfString(string[] array);
        int SerializeArrayOfInt(int[] array, int N);
        int SerializeArrayOfFloat(float[] array, int N);
        byte[] SerializeArrayOfBytes(byte[] array);
        Vector4[] SerializeArrayOfVector4(Vector4[] array);
        T[] SerializeArrayOfStructs<T>(T[] array) where T : ISerializable;
        KeyValuePair<string, string>[] SerializeArrayOfKeyValuePairs(KeyValuePair<string, string>[] array);
        List<Vector4> SerializeBasicList(List<Vector4> list);
        List<int> SerializeBasicList(List<int> list);
        List<float> SerializeBasicList(List<float> list);
        List<string> SerializeBasicList(List<string> list);
        ISerializable SerializeClass(ISerializable obj);
        /// <summary>
        /// The new() constraint lets an implementation construct elements itself; the count-based
        /// overload below lacks it, so it can only use instances already in the array.
        /// </summary>
        T[] SerializeArrayOfClasses<T>(T[] array) where T : ISerializable, new();
        int SerializeArrayOfClasses<T>(T[] array, int count) where T : ISerializable;
        List<T> SerializeList<T>(List<T> list) where T : ISerializable;
        Dictionary<string, V> SerializeDictionary<V>(Dictionary<string, V> dict) where V : ISerializable;
        Dictionary<string, string> SerializeDictionary(Dictionary<string, string> dict);
    }
}
