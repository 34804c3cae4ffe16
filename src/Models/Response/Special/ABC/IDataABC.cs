namespace UMAScriptParse.Models.Response.Special.ABC
{
    /// <summary>
    /// One item of a parseABC answer, chosen by DataABCConverter.
    /// </summary>
    public interface IDataABC
    {
    }
}
