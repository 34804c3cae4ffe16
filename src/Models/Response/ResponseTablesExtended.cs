using System;
using System.Collections.Generic;
using UMAScriptParse.Models.Response.Interfaces;
using UMKBRequests.Models.API.Semantic;

namespace UMAScriptParse.Models.Response
{
    /// <summary>
    /// Uploaded tables, or the Exception of a failed call.
    /// </summary>
    public class ResponseTablesExtended : IResponse
    {
        public Alert Alert { get; set; }
        public List<Alert> Alerts { get; set; }
        public List<TableResult> Tables { get; set; }
        public Exception Exception { get; set; }
    }
}
