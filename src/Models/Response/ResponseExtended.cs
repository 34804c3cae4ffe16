using System;
using System.Collections.Generic;
using UMAScriptParse.Models.Response.Interfaces;
using UMKBRequests.Models.API.Semantic;

namespace UMAScriptParse.Models.Response
{
    /// <summary>
    /// Field results of a parse, or the Exception of a failed call.
    /// </summary>
    public class ResponseExtended : IResponse
    {
        public Alert Alert { get; set; }
        public List<Alert> Alerts { get; set; }
        public List<IFieldResult> FieldResults { get; set; }
        public Exception Exception { get; set; }
    }
}
