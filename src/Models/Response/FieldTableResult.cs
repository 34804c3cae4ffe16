using System.Collections.Generic;
using UMAScriptParse.Models.Data.Table;
using UMAScriptParse.Models.Response.Interfaces;

namespace UMAScriptParse.Models.Response
{
    /// <summary>
    /// Field whose result is tables, read through TableColumnConverter.
    /// </summary>
    public class FieldTableResult : IFieldResult
    {
        public string Name { get; set; }
        public List<Table> TableResults { get; set; }
    }
}
