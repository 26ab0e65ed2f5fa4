using System;
using Newtonsoft.Json;

namespace Lib.Core.Converter
{
	/// <summary>
	/// Reads a bool written as true/false, a number (0 is false) or a string ("true", "1", "yes"
	/// in any case are true).
	/// </summary>
	public class BoolConverter : JsonConverter
	{
		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(bool);
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			switch (reader.TokenType)
			{
				case JsonToken.Boolean:
					return (bool)reader.Value;
				case JsonToken.Integer:
				case JsonToken.Float:
					return Convert.ToDouble(reader.Value) != 0;
				case JsonToken.String:
					var s = ((string)reader.Value).Trim().ToLowerInvariant();
					return s == "true" || s == "1" || s == "yes";
				default:
					return false;
			}
		}

		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			writer.WriteValue((bool)value);
		}
	}
}
