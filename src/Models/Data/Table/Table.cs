using System.Collections.Generic;

namespace UMAScriptParse.Models.Data.Table
{
	/// <summary>
	/// Named table; its columns are read through TableColumnConverter.
	/// </summary>
	public class Table
	{
		public string Name { get; set; }
		public List<IColumn> Columns { get; set; }
	}
}
