using System.Runtime.Serialization;

namespace UMAScriptParse.Models.Response.Interfaces
{
    /// <summary>
    /// Parsed field result that is identified by name.
    /// </summary>
    public interface IFieldResult
    {
        [DataMember]
        string Name { get; set; }
    }
}
