/*
 * Chooses among Column, ColumnList and ColumnTable for an IColumn by looking at the shape of its
 * columnData property, then populates the chosen instance from the buffered JSON. Input whose
 * shape is not recognised becomes a plain Column.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UMAScriptParse.Models.Data.Table;

namespace UMAScriptParse.Models.Converter
{
    public class TableColumnConverter: JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(IColumn);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            IColumn column = null;
            JObject item = serializer.Deserialize<JObject>(reader);
            if (item == null)
            {
                return null;
            }

            // GetValue(string) matches names exactly, so three spellings are tried in turn; any
            // other casing leaves value null and leads to Column.
            var value = item.GetValue("columnData");
            if (value == null)
            {
                value = item.GetValue("ColumnData");
            }
            if (value == null)
            {
                value = item.GetValue("columndata");
            }

            var obj = value as JObject;
            if (obj != null)
            {
                // The first columnData property that decides the type wins: a string value means
                // Column, an object value is scanned through its own properties, and other value
                // types are skipped.
                foreach (var prop in obj.Properties())
                {
                    if (prop.Value.Type == JTokenType.String)
                    {
                        column = GetObject<Column>();
                        break;
                    }
                    if (prop.Value.Type == JTokenType.Object)
                    {
                        var res = prop.Value as JObject;
                        if (res != null)
                        {
                            foreach (var r in res.Properties()) { 
                                // A name property is ignored, so a string name alone does not make
                                // the column a ColumnList.
                                if (r.Name.ToLower() == "name"){

                                } else 
                                if (r.Name.ToLower() == "columns")
                                {
                                    // columns is tested before the string check, so it gives
                                    // ColumnTable whatever its value type:
                                    // {"a":{"name":"x","columns":[]}} gives ColumnTable, while
                                    // {"a":{"name":"x","label":"y"}} gives ColumnList.
                                    column = GetObject<ColumnTable>();
                                    break;
                                }
                                else if (r.Value.Type == JTokenType.String)
                                {
                                    column = GetObject<ColumnList>();
                                    break;
                                }
                            }
                            // Without this break the outer loop would go on, and a later
                            // string-valued property could replace the choice with Column.
                            if (column != null) 
                            {
                                break;
                            }

                        }
                    }
                }
            }

            if (column == null)
            {
                column = GetObject<Column>();
            }

            serializer.Populate(item.CreateReader(), column);
            return column;
        }

        private T GetObject<T>() where T : IColumn , new ()
        {
            return new T();
        }

        /// <summary>
        /// Values that are not a string, a Table or an IColumn produce no output.
        /// </summary>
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

            if (value is IColumn)
            {
                serializer.Serialize(writer, value);
            }
        }
    }
}
