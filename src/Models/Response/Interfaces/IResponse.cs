/*
 * Contract for responses that carry one Alert and a list of Alerts, both marked DataMember.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using UMKBRequests.Models.API.Semantic;

namespace UMAScriptParse.Models.Response.Interfaces
{
    public interface IResponse
    {
        [DataMember]
        Alert Alert { get; set; }
        [DataMember]
        List<Alert> Alerts { get; set; }
    }
}
