using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UMAScriptParse.Models.Response.Interfaces;

namespace UMAScriptParse.Models.Response
{
    /// <summary>
    /// Field of named texts parsed word by word: row, key, word, then {"idScenario", "meaningObject"}.
    /// </summary>
    public class FieldListResult : IFieldResult
    {
        public string Name { get; set; }
        public List<Dictionary<string, Dictionary<string, Dictionary<string, JObject>>>> ParserParseData { get; set; }
    }
}
