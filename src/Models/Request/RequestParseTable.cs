using System.Collections.Generic;
using UMAScriptParse.Models.Data.Table;

namespace UMAScriptParse.Models.Request
{
    /// <summary>
    /// Tables to parse or upload.
    /// </summary>
    public class RequestParseTable
    {
        public List<Table> Tables { get; set; }
    }
}
