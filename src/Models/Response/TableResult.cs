using UMAScriptParse.Models.Response.Interfaces;

namespace UMAScriptParse.Models.Response
{
    /// <summary>
    /// Uploaded table, identified by name.
    /// </summary>
    public class TableResult : ITableResult
    {
        public string Name { get; set; }
    }
}
