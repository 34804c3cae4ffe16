using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UMAScriptParse.Models.Response.Interfaces;

namespace UMAScriptParse.Models.Response
{
    /// <summary>
    /// Field parsed word by word: row, word, then {"idScenario", "meaningObject"}.
    /// </summary>
    public class FieldResult : IFieldResult
    {
        public string Name { get; set; }
        public List<Dictionary<string, Dictionary<string, JObject>>> ParserParseData { get; set; }
    }
}
