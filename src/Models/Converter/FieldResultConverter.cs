/*
 * Picks the concrete IFieldResult class for a JSON object from its property names and from the
 * shape of the contents of its array-valued properties, then fills that instance from the same
 * JSON. ReadJson buffers the input as a JObject and scans its properties in order. It hands
 * array-valued properties to CheckFieldResultProperty, which reports a list result through the ref
 * result or a plain result through the ref flag. Anything left undecided falls back to
 * FieldResult.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UMAScriptParse.Models.Response;
using UMAScriptParse.Models.Response.Interfaces;

namespace UMAScriptParse.Models.Converter
{
    public class FieldResultConverter : JsonConverter
    {
        /// <summary>
        /// Matches only the interface type itself, so properties declared with a concrete result
        /// class are read without this converter.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(IFieldResult);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            IFieldResult fieldResult = null;
            // Buffering into a JObject lets the properties be inspected first and then replayed
            // through Populate; a JSON null gives a null item and a null result.
            JObject item = serializer.Deserialize<JObject>(reader);
            if (item == null)
            {
                return null;
            }
            var properties = item.Properties();
            bool isFieldResult = false;
            foreach (var property in properties)
            {
                var name = property.Name.ToLower();
                // The checks run on lowercased names, and a tableResults or originData property
                // decides the type even after an earlier property has set the plain-result flag,
                // because these checks come before the flag test.
                if (name == "tableresults")
                {
                    fieldResult = GetObject<FieldTableResult>();
                    break;
                }
                if (name == "origindata")
                {
                    fieldResult = GetObject<FieldParseResult>();
                    break;
                }
                // Once a plain-result shape has been seen, later properties are no longer
                // shape-checked, so only the two marker keys can still change the type.
                if (!isFieldResult)
                {
                    CheckFieldResultProperty(property, ref fieldResult, ref isFieldResult, name == "parserparsedata");
                    if (fieldResult != null)
                    {
                        break;
                    }
                }
            }

            if (fieldResult == null)
            {
                 fieldResult = GetObject<FieldResult>();                
            }
            
            
            // The buffered object is read a second time into the chosen instance, so the
            // properties used for detection are assigned as well.
            serializer.Populate(item.CreateReader(), fieldResult);
            return fieldResult;
        }

        /// <summary>
        /// Only array-valued properties are examined, and the first property inside an element that
        /// gives a decision ends the search. For ordinary properties, an object value means
        /// FieldListResult, an array or string value sets the flag, and other value types are
        /// skipped. For parserParseData, only the first property of the first nested object
        /// decides: [{"w":{"k":{"idScenario":5}}}] sets the flag, while [{"w":{"k":{"text":{}}}}]
        /// gives FieldListResult.
        /// </summary>
        private void CheckFieldResultProperty(JProperty property, ref IFieldResult fieldResult, ref bool isFieldResult, bool IsParserParseData)
        {
            if (property.Value is JArray arr)
            {
                foreach (var arrItem in arr)
                {
                    if (arrItem is JObject prop)
                    {
                        foreach (var propItem in prop.Properties())
                        {
                            if (IsParserParseData)
                            {
                                if (propItem.Value is JObject itemWords){
                                    foreach (var wordItem in itemWords.Properties())
                                    {
                                        if (wordItem.Value is JObject wordItemValue)
                                        {
                                            foreach (var wordItemValueProp in wordItemValue.Properties())
                                            {
                                                var wordItemValuePropName = wordItemValueProp.Name.ToLower();
                                                // An idScenario or meaningObject key, or any value
                                                // that is not an object, counts as a plain result.
                                                if (wordItemValuePropName != "idscenario" && wordItemValuePropName != "meaningobject" && wordItemValueProp.Value.Type == JTokenType.Object)
                                                {
                                                    fieldResult = GetObject<FieldListResult>();
                                                }
                                                else
                                                {
                                                    isFieldResult = true;
                                                }
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (propItem.Value.Type == JTokenType.Object)
                                {
                                    fieldResult = GetObject<FieldListResult>();
                                    return;
                                }
                                if (propItem.Value.Type == JTokenType.Array || propItem.Value.Type == JTokenType.String)
                                {
                                    isFieldResult = true;
                                    return;
                                }
                            }                            
                        }
                    }
                }
            }
        }

        private T GetObject<T>() where T : IFieldResult, new ()
        {
            return new T();
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
        }
    }
}
