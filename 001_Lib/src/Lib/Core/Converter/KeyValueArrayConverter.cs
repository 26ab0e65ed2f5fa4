using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lib.Core.Converter
{
	/// <summary>
	/// Reads a JSON array of [key, value] pairs into an array of key-value pairs, keeping their
	/// order and repeated keys, so [["a",1],["a",2]] gives a=1, a=2. Writing does nothing.
	/// </summary>
	class KeyValueArrayConverter<B> : JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			return true;
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			List<KeyValuePair<string, B>> result = new List<KeyValuePair<string, B>>();
			while (true)
			{
				reader.Read(); // a pair's start, or the outer end
				if (reader.TokenType == JsonToken.EndArray) break;
				reader.Read();
				string key = reader.Value.ToString();
				reader.Read();
				B value = serializer.Deserialize<B>(reader);
				result.Add(new KeyValuePair<string, B>(key, value));
				reader.Read(); // the pair's end
			}
			return result.ToArray();
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
		}
	}
}
