/*
 * Turns a request's table JSON into a List<Table>. It accepts either an object holding a Tables or
 * tables array, or a single table object, which is wrapped into a one-item list.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using UMAScriptParse.Models.Data.Table;
using UMAScriptParse.Models.Request;

namespace UMAScriptParse.Models.Converter
{
    public class RequestParseTableConverter : JsonConverter
    {
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {

            var jToken = JToken.Load(reader);
            if (jToken.Type == JTokenType.Object)
            {
                // The JToken indexer matches names exactly, so only these two spellings are tried,
                // with "Tables" first.
                var tables = jToken["Tables"];
                if (tables == null)
                {
                    tables = jToken["tables"];
                }
                if (tables != null && tables.Type == JTokenType.Array)
                {
                    return tables.ToObject<List<Table>>(serializer);
                }
                // A tables property that is present but not an array, or input that is not a JSON
                // object, falls through to the exception.
                if (tables == null)
                {
                    return new List<Table> { jToken.ToObject<Table>(serializer) };
                }
            }

            throw new JsonSerializationException("Unexpected JSON format encountered in MaterialArrayConverter: " + jToken.ToString());
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returning false keeps the serializer from calling WriteJson, so writing uses default
        /// serialization.
        /// </summary>
        public override bool CanWrite
        {
            get
            {
                return false;
            }
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(RequestParseTable);
        }
    }
}
