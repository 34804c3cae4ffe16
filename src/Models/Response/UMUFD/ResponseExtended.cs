using System;
using System.Collections.Generic;
using UMAScriptParse.Models.Response.Interfaces;
using UMKBRequests.Models.API.Semantic;

namespace UMAScriptParse.Models.Response.UMUFD
{
    /// <summary>
    /// Alerts of a formalized data upload, or the Exception of a failed call.
    /// </summary>
    public class ResponseExtended : IResponse
    {
        public Alert Alert { get; set; }
        public List<Alert> Alerts { get; set; }
        public Exception Exception { get; set; }
    }
}
