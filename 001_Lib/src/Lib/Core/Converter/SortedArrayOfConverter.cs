using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Lib.Core.Converter
{
	/// <summary>
	/// Reads a JSON array of [key, value] pairs (as ArrayDictionaryConverter does) and returns the
	/// values as an array sorted by key: numeric keys in number order ("2" before "10"), others in
	/// ordinal order after them.
	/// </summary>
	class SortedArrayOfConverter<T> : ArrayDictionaryConverter<T>
	{
		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			if (reader.TokenType == JsonToken.Null)
			{
				return null;
			}
			var dict = (Dictionary<string, T>)base.ReadJson(reader, objectType, existingValue, serializer);
			return dict.OrderBy(kv => kv.Key, KeyOrder.Inst).Select(kv => kv.Value).ToArray();
		}

		private class KeyOrder : IComparer<string>
		{
			public static readonly KeyOrder Inst = new KeyOrder();

			public int Compare(string a, string b)
			{
				long na, nb;
				bool ia = long.TryParse(a, out na);
				bool ib = long.TryParse(b, out nb);
				if (ia && ib) { return na.CompareTo(nb); }
				if (ia != ib) { return ia ? -1 : 1; }
				return string.CompareOrdinal(a, b);
			}
		}
	}
}
