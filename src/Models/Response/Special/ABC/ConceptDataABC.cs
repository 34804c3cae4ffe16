namespace UMAScriptParse.Models.Response.Special.ABC
{
    /// <summary>
    /// Any other item of the answer.
    /// </summary>
    public class ConceptDataABC : IDataABC
    {
    }
}
