/*
 * Contract for table column models that expose a settable name.
 */
namespace UMAScriptParse.Models.Data.Table
{
	public interface IColumn
	{
		string Name { get; set; }
	}
}
