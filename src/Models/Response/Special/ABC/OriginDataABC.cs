namespace UMAScriptParse.Models.Response.Special.ABC
{
    /// <summary>
    /// The parsed text, given back.
    /// </summary>
    public class OriginDataABC : IDataABC
    {
        public string Value { get; set; }
    }
}
