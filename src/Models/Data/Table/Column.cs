using System.Collections.Generic;

namespace UMAScriptParse.Models.Data.Table
{
	/// <summary>
	/// Column whose cells, keyed by row, are plain text.
	/// </summary>
	public class Column : IColumn
	{
		public string Name { get; set; }
		public Dictionary<string, string> ColumnData { get; set; }
	}
}
