using System;
using System.Collections.Generic;
using UMAScriptParse.Models.Response.Interfaces;

namespace UMAScriptParse.Models.Response
{
    /// <summary>
    /// Field results of a version 1.0 table parse, or the Exception of a failed call.
    /// </summary>
    public class ParseResultExtended
    {
        public List<IFieldResult> FieldResults { get; set; }
        public Exception Exception { get; set; }
    }
}
