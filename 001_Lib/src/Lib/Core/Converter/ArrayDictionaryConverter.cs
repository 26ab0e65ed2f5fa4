/*
 * Reads a JSON array of [key, value] pairs into a Dictionary<string, B>. For example,
 * [["a",1],["b",2]] becomes {a:1, b:2}. The reader must be on the outer array's start token when
 * ReadJson begins.
 */
using System;
using System.Collections.Generic;
using Lib.Core.Logging;
using Newtonsoft.Json;

namespace Lib.Core.Converter
{
    class ArrayDictionaryConverter<B> : JsonConverter
    {
        /// <summary>
        /// Returns true for every type, so any member this converter is attached to is read in the
        /// pair form.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return true;
        }
        
        public override bool CanRead
        {
            get { return true; }
        }
        
        public override object ReadJson(JsonReader reader, 
                                        Type objectType, 
                                        object existingValue,
                                        JsonSerializer serializer)
        {
            Dictionary<string, B> result = new Dictionary<string, B>();
            while(true)
            {
                // Skip start array/ end array tags
                reader.Read();
                // An EndArray here closes the outer array, so [] yields an empty dictionary.
                if (reader.TokenType == JsonToken.EndArray) break;
                
                // Read in an dict key.
                reader.Read();
                // The key token's value is turned into text, so a numeric key 3 becomes "3".
                string s = reader.Value.ToString();                             
                
                // Read in a dict value.
                reader.Read();
                
                B dictValue = ReadValue(serializer, reader);
                
                // A repeated key keeps its last value.
                result[s] = dictValue;
                
                // Skip end array tag
                reader.Read();
            }
            return result;
        }
        
        /// <summary>
        /// Called with the reader on the value's first token. It must leave the reader on the
        /// value's last token, because the next Read expects the pair's EndArray. Subclasses can
        /// override it to parse values differently.
        /// </summary>
        protected virtual B ReadValue(JsonSerializer serializer, JsonReader reader)
        {
            return serializer.Deserialize<B>(reader);
        }
        
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            
        }
    }
}
