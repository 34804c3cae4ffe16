namespace UMAScriptParse.Models.Request.Special.ABC
{
    /// <summary>
    /// Text to parse; the answer gives it back as the value of an OriginDataABC.
    /// </summary>
    public class RequestABC
    {
        public string Value { get; set; }
    }
}
