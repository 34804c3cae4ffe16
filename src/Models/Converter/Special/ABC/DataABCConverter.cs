/*
 * Chooses the IDataABC implementation from the keys present in the JSON object and populates the
 * chosen instance from the buffered object.
 */
using Newtonsoft.Json;
using System;

namespace UMAScriptParse.Models.Converter.Special.ABC
{
    public class DataABCConverter: JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Response.Special.ABC.IDataABC);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A JSON null returns null before buffering, so obj below is non-null for object
            // input.
            if (reader.TokenType == JsonToken.Null)
                return null;

            Response.Special.ABC.IDataABC res = null;
            var obj = serializer.Deserialize<Newtonsoft.Json.Linq.JObject>(reader);
            // ContainsKey is case-sensitive and the checks are ordered, so an object holding both
            // meaningObjectsData and value becomes a MeaningObjectDataContainerABC, and one with
            // neither key becomes ConceptDataABC.
            if (obj.ContainsKey("meaningObjectsData"))
            {
                res = new Response.Special.ABC.MeaningObjectDataContainerABC();
            }
            else if (obj.ContainsKey("value"))
            {
                res = new Response.Special.ABC.OriginDataABC();
            }
            else
            {
                res = new Response.Special.ABC.ConceptDataABC();
            }

            serializer.Populate(obj.CreateReader(), res);
            return res;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer, value);
        }
    }
}
