/*
 * Contract for a table result that exposes a Name marked DataMember.
 */
using System.Runtime.Serialization;

namespace UMAScriptParse.Models.Response.Interfaces
{
    public interface ITableResult
    {
        [DataMember]
        string Name { get; set; }
    }
}
