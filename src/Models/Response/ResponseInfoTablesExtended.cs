namespace UMAScriptParse.Models.Response
{
    /// <summary>
    /// Answer of the version 2 table upload.
    /// </summary>
    public class ResponseInfoTablesExtended : ResponseTablesExtended
    {
    }
}
