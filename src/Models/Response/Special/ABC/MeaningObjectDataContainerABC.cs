using System.Collections.Generic;

namespace UMAScriptParse.Models.Response.Special.ABC
{
    /// <summary>
    /// Meaning objects found in the text.
    /// </summary>
    public class MeaningObjectDataContainerABC : IDataABC
    {
        public List<IDataABC> MeaningObjectsData { get; set; }
    }
}
