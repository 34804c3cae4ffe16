using System.Collections.Generic;

namespace UMAScriptParse.Models.Data.Table
{
	/// <summary>
	/// Column whose cells, keyed by row, are named texts.
	/// </summary>
	public class ColumnList : IColumn
	{
		public string Name { get; set; }
		public Dictionary<string, Dictionary<string, string>> ColumnData { get; set; }
	}
}
