/*
 * Reads a Table by buffering the JSON object and populating a newly created Table; writing falls
 * back to default serialization because CanWrite is false.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UMAScriptParse.Models.Data.Table;

namespace UMAScriptParse.Models.Converter
{
    public class TableConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Table);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var table = new Table();
            // A JSON null gives a null item, and null is returned instead of the empty Table
            // created above.
            JObject item = serializer.Deserialize<JObject>(reader);
            if (item == null)
            {
                return null;
            }
            // Populate fills the existing instance rather than asking the serializer to construct
            // a new Table.
            serializer.Populate(item.CreateReader(), table);
            return table;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value is string)
            {
                serializer.Serialize(writer, value, typeof(string));
                return;
            }


            if (value is Table)
            {
                serializer.Serialize(writer, value, typeof(Table));
                return;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return false;
            }
        }
    }
}
