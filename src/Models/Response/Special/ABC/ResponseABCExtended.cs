using System;
using System.Collections.Generic;
using UMAScriptParse.Models.Response.Interfaces;
using UMKBRequests.Models.API.Semantic;

namespace UMAScriptParse.Models.Response.Special.ABC
{
    /// <summary>
    /// Data of a parseABC answer, or the Exception of a failed call.
    /// </summary>
    public class ResponseABCExtended : IResponse
    {
        public Alert Alert { get; set; }
        public List<Alert> Alerts { get; set; }
        public List<IDataABC> Data { get; set; }
        public Exception Exception { get; set; }
    }
}
