namespace UMAScriptParse.Models.Response.UMUFD
{
    /// <summary>
    /// Answer of the version 2 formalized data upload.
    /// </summary>
    public class ResponseInfoExtended : ResponseExtended
    {
    }
}
