/*
 * Contract for a column result that pairs a code with a semantic Concept, with both members marked
 * DataMember.
 */
using System.Runtime.Serialization;
using UMKBRequests.Models.API.Semantic;

namespace UMAScriptParse.Models.Response.Interfaces
{
    public interface IColumnResult
    {
        [DataMember]
        string Code { get; set; }

        [DataMember]
        Concept Concept { get; set; }
    }
}
