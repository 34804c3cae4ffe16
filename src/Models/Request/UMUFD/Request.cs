using System.Collections.Generic;
using UMAScriptParse.Models.Response.Interfaces;

namespace UMAScriptParse.Models.Request.UMUFD
{
    /// <summary>
    /// Formalized data to upload: the field results as the parse calls return them.
    /// </summary>
    public class Request
    {
        public List<IFieldResult> FieldResults { get; set; }
    }
}
