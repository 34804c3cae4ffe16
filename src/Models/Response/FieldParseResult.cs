using UMAScriptParse.Models.Response.Interfaces;

namespace UMAScriptParse.Models.Response
{
    /// <summary>
    /// Field that carries the original data it was parsed from.
    /// </summary>
    public class FieldParseResult : IFieldResult
    {
        public string Name { get; set; }
        public string OriginData { get; set; }
    }
}
