using System.Collections.Generic;

namespace UMAScriptParse.Models.Data.Table
{
	/// <summary>
	/// Column whose cells, keyed by row, are tables.
	/// </summary>
	public class ColumnTable : IColumn
	{
		public string Name { get; set; }
		public Dictionary<string, Table> ColumnData { get; set; }
	}
}
